/*
 * Builds the map shared by the tests: a shown host form holding a 400 by 300 TestMapControl, four
 * layers each registered in the static MapLayerManager.CurUserLayerSetting, a few features and a
 * view of one map unit per pixel. TestMapControl feeds synthetic mouse events to the protected
 * handlers, Choose installs a command as the host does, and the static helpers answer dialogs,
 * trigger exit and find open forms. Because the settings and Application.OpenForms are global,
 * parallel tests are turned off and Dispose resets both.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.MapControl;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.MapLayerManagerLib;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IXVOTEC.MSRP.BaseMapOperator.Tests
{
    /// <summary>The map control, with its mouse events raised as a user's would be.</summary>
    public class TestMapControl : AxMapControl
    {
        /// <summary>
        /// The events go straight to the protected handlers as the left button; modifier codes
        /// still come from the real keyboard state.
        /// </summary>
        public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
        public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void ClickAt(int x, int y) { Down(x, y); Up(x, y); }

        /// <summary>A drag: the move and the release are queued, so a tool that holds the mouse gets them.</summary>
        public void Drag(int x0, int y0, int x1, int y1)
        {
            // The move and the release wait in the message queue; a tool that pumps messages while
            // the button is down, as TrackMouse does, runs them, and the release ends its loop.
            BeginInvoke((Action)(() => { MoveTo(x1, y1); Up(x1, y1); }));
            Down(x0, y0);
        }

        public MapClass TheMap { get { return (MapClass)Map; } }
    }

    /// <summary>
    /// A host window 400 x 300 pixels over the map extent (0,0)-(400,300), so a pixel (x, y) is the
    /// map point (x, 300 - y). Layers: ROAD (polylines, with a coded KIND), WELL (points),
    /// PARCEL (polygons, no Name field), LAMP (points, not offered in the UI).
    /// </summary>
    public sealed class MapFixture : IDisposable
    {
        public readonly Form Host = new Form { ClientSize = new Size(500, 400) };
        public readonly TestMapControl Control = new TestMapControl { Size = new Size(400, 300) };
        public IFeatureLayer Road, Well, Parcel, Lamp;

        public MapFixture()
        {
            Host.Controls.Add(Control);
            Host.Show();
            ICodedValueDomain pKinds = new CodedValueDomainClass();
            pKinds.AddCode("1", "主干道");
            pKinds.AddCode("2", "支路");
            // The road's KIND holds codes 1 and 2, which display through the domain as 主干道 and 支路.
            Road = AddLayer("ROAD", "道路", esriGeometryType.esriGeometryPolyline, true, new FieldClass { Name = "Name", AliasName = "名称" }, new FieldClass { Name = "KIND", AliasName = "等级", Domain = pKinds });
            AddFeature(Road, Line(100, 100, 200, 100), "中山路", "1");
            AddFeature(Road, Line(100, 150, 200, 150), "", "2");
            Well = AddLayer("WELL", "井", esriGeometryType.esriGeometryPoint, true, new FieldClass { Name = "Name", AliasName = "名称" });
            AddFeature(Well, new PointClass { X = 150, Y = 100 }, "一号井");
            Parcel = AddLayer("PARCEL", "地块", esriGeometryType.esriGeometryPolygon, true, new FieldClass { Name = "AREA", AliasName = "面积" });
            AddFeature(Parcel, Ring(300, 200, 350, 250), "2500");
            Lamp = AddLayer("LAMP", "路灯", esriGeometryType.esriGeometryPoint, true);
            AddFeature(Lamp, new PointClass { X = 150, Y = 100 });
            // Overwrites the true setting that AddLayer stored, so LAMP, which sits on the well,
            // is left out of every list the UI offers.
            MapLayerManager.CurUserLayerSetting["LAMP"] = new MapUserLayerInfo { LayermShowUIControl = false };
            Control.Extent = new EnvelopeClass { XMin = 0, YMin = 0, XMax = 400, YMax = 300 };
        }

        private IFeatureLayer AddLayer(string strName, string strAlias, esriGeometryType type, bool bUI, params IField[] fields)
        {
            // The feature class takes the alias as its name, and that alias is the text the
            // Identify tree and layer combo show.
            IFeatureLayer pLayer = new FeatureLayerClass { Name = strName, FeatureClass = new FeatureClass(strAlias, type, fields) };
            Control.Map.AddLayer(pLayer);
            MapLayerManager.CurUserLayerSetting[strName] = new MapUserLayerInfo { LayermShowUIControl = bUI };
            return pLayer;
        }

        public static IFeature AddFeature(IFeatureLayer pLayer, IGeometry pShape, params object[] values)
        {
            IFeature pFeature = pLayer.FeatureClass.CreateFeature();
            pFeature.Shape = pShape;
            // Values are written from field index 2 on, in the order of the fields passed to
            // AddLayer.
            for (int i = 0; i < values.Length; i++) pFeature.set_Value(2 + i, values[i]);
            return pFeature;
        }

        public static IPolyline Line(params double[] xy)
        {
            PolylineClass pLine = new PolylineClass();
            object missing = Type.Missing;
            // Coordinates come in x, y pairs; an odd count makes xy[i + 1] run past the end and
            // throw.
            for (int i = 0; i < xy.Length; i += 2) pLine.AddPoint(new PointClass { X = xy[i], Y = xy[i + 1] }, ref missing, ref missing);
            return pLine;
        }

        public static IPolygon Ring(double x0, double y0, double x1, double y1)
        {
            PolygonClass pRing = new PolygonClass();
            object missing = Type.Missing;
            // Ring(300, 200, 350, 250) gives the 50 by 50 parcel whose AREA is 2500; Close joins
            // the last corner back to the first.
            foreach (double[] xy in new[] { new[] { x0, y0 }, new[] { x0, y1 }, new[] { x1, y1 }, new[] { x1, y0 } })
                pRing.AddPoint(new PointClass { X = xy[0], Y = xy[1] }, ref missing, ref missing);
            pRing.Close();
            return pRing;
        }

        /// <summary>Creates a toolbar item as the host does, and chooses it.</summary>
        public T Choose<T>() where T : BaseCommand, new()
        {
            T pCommand = new T();
            pCommand.OnCreate(Control);
            pCommand.OnClick();
            // Only a tool gets mouse events, so a plain command just runs its click.
            if (pCommand is ESRI.ArcGIS.SystemUI.ITool) Control.CurrentTool = (ESRI.ArcGIS.SystemUI.ITool)pCommand;
            return pCommand;
        }

        /// <summary>
        /// Rounding to three places lets exact expected arrays match extents that carry
        /// floating-point noise.
        /// </summary>
        public static double[] Box(IEnvelope e) { return new[] { e.XMin, e.YMin, e.XMax, e.YMax }.Select(v => Math.Round(v, 3)).ToArray(); }

        /// <summary>Answers the next save dialog with the file name, as a user types it and presses Save.</summary>
        public static void AnswerSaveDialog(string strFile)
        {
            // The timer ticks on the UI thread, so it keeps firing inside the modal dialog's
            // message loop.
            Timer pTimer = new Timer { Interval = 100 };
            pTimer.Tick += (s, e) =>
            {
                Form pDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("DialogForm"));
                if (pDialog == null) return;
                // Disposed once a dialog is found, so that only the next dialog is answered.
                pTimer.Dispose();
                // The file-name box is the combo whose text already ends in .csv or .png; Single
                // throws if no combo or several match.
                Controls(pDialog).OfType<ComboBox>().Single(c => c.Text.EndsWith(".csv") || c.Text.EndsWith(".png")).Text = strFile;
                ((IButtonControl)pDialog.AcceptButton).PerformClick();
            };
            pTimer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control pParent)
        {
            return pParent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>Exits the application, as the host's exit does; true when a form cancels it.</summary>
        public static bool ExitIsCancelled()
        {
            System.ComponentModel.CancelEventArgs pExit = new System.ComponentModel.CancelEventArgs();
            Application.Exit(pExit);
            Application.DoEvents();     // takes the quit message that the exit posts
            return pExit.Cancel;
        }

        public T OpenForm<T>() where T : Form { return Application.OpenForms.OfType<T>().LastOrDefault(); }

        public void Dispose()
        {
            // ToList copies the list first because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Host).ToList()) f.Dispose();
            Host.Dispose();
            MapLayerManager.CurUserLayerSetting.Clear();
        }
    }
}
