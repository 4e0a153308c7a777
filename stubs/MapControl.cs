// Stand-in for ArcGIS Engine (ESRI.ArcGIS.MapControl), which can't be had here: a plain WinForms
// control that holds the map, hands its mouse events to the current tool and paints the visible
// layers' features, the selection, the graphics and what tools drew on the screen display, in
// colour only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.MapControl
{
    /// <summary>
    /// Keeps one MapClass that points back to this control, passes mouse events to CurrentTool with
    /// ESRI button and shift codes, and lets TrackMouse pump messages until release so that
    /// painting can follow a pan or a rectangle drag. Paints the layers from last to first, then
    /// the selection and the elements, and then, without the pan offset, the screen drawings.
    /// </summary>
    public class AxMapControl : Control
    {
        private MapClass m_Map;
        private bool m_bButtonDown;
        private bool m_bTrackPan;
        private bool m_bTracking;
        private Point m_DownPoint;
        private Point m_CurPoint;
        private Point m_UpPoint;

        public AxMapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Map = new MapClass();
        }

        public IMap Map
        {
            get { return m_Map; }
            set { m_Map = (MapClass)value; m_Map.m_Control = this; Invalidate(); }
        }

        public IActiveView ActiveView { get { return m_Map; } }
        public ITool CurrentTool { get; set; }

        public IEnvelope Extent
        {
            get { return m_Map.Extent; }
            set { m_Map.Extent = value; }
        }

        /// <summary>Moves the view so that the point is its centre.</summary>
        public void CenterAt(IPoint pPoint)
        {
            IEnvelope pExtent = m_Map.Extent;
            pExtent.PutCoords(pPoint.X - pExtent.Width / 2, pPoint.Y - pExtent.Height / 2, pPoint.X + pExtent.Width / 2, pPoint.Y + pExtent.Height / 2);
            m_Map.Extent = pExtent;
        }

        #region 鼠标
        private static int ButtonOf(MouseEventArgs e)
        {
            return e.Button == MouseButtons.Left ? 1 : e.Button == MouseButtons.Right ? 2 : e.Button == MouseButtons.Middle ? 4 : 0;
        }

        private static int ShiftOf()
        {
            return ((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_bButtonDown = true;
            m_DownPoint = m_CurPoint = e.Location;
            if (CurrentTool != null) CurrentTool.OnMouseDown(ButtonOf(e), ShiftOf(), e.X, e.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_CurPoint = e.Location;
            if (m_bTracking) Invalidate();
            if (CurrentTool != null) CurrentTool.OnMouseMove(ButtonOf(e), ShiftOf(), e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bButtonDown = false;
            m_UpPoint = e.Location;
            if (CurrentTool != null) CurrentTool.OnMouseUp(ButtonOf(e), ShiftOf(), e.X, e.Y);
        }

        /// <summary>
        /// Pumps the message loop until the mouse button is released over this control; gives the
        /// pixel where it was pressed and where it was released.
        /// </summary>
        internal Point[] TrackMouse(bool bPan)
        {
            m_bTracking = true;
            m_bTrackPan = bPan;
            while (m_bButtonDown && !IsDisposed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            m_bTracking = false;
            Invalidate();
            return new[] { m_DownPoint, m_UpPoint };
        }
        #endregion

        #region 绘制
        private DisplayTransformationClass Transform
        {
            get { return (DisplayTransformationClass)m_Map.ScreenDisplay.DisplayTransformation; }
        }

        private static Color ColorOf(IColor pColor)
        {
            return ColorTranslator.FromWin32(pColor.RGB);
        }

        private static Color ColorOf(ISymbol pSymbol)
        {
            if (pSymbol is IMarkerSymbol) return ColorOf(((IMarkerSymbol)pSymbol).Color);
            if (pSymbol is ILineSymbol) return ColorOf(((ILineSymbol)pSymbol).Color);
            if (pSymbol is ITextSymbol) return ColorOf(((ITextSymbol)pSymbol).Color);
            return ColorOf(((IFillSymbol)pSymbol).Outline.Color);
        }

        private PointF[] ScreenPoints(IEnumerable<IPoint> pPoints)
        {
            return pPoints.Select(p => Transform.FromMapPoint(p.X, p.Y)).ToArray();
        }

        private void DrawGeometry(Graphics g, IGeometry pGeometry, Color color, Color fill)
        {
            if (pGeometry is IPoint)
            {
                PointF pt = ScreenPoints(new[] { (IPoint)pGeometry })[0];
                using (Brush pBrush = new SolidBrush(color))
                    g.FillPolygon(pBrush, new[] { new PointF(pt.X, pt.Y - 5), new PointF(pt.X + 5, pt.Y), new PointF(pt.X, pt.Y + 5), new PointF(pt.X - 5, pt.Y) });
                return;
            }
            using (Pen pPen = new Pen(color, 2))
                foreach (List<IPoint> pPart in ((MultipartClass)pGeometry).m_Parts.Where(p => p.Count > 1))
                {
                    PointF[] pts = ScreenPoints(pPart);
                    if (pGeometry is IPolygon && fill != Color.Empty)
                        using (Brush pBrush = new SolidBrush(fill)) g.FillPolygon(pBrush, pts);
                    g.DrawLines(pPen, pts);
                }
        }

        /// <summary>An XOR pen shows the colour that it leaves on the background.</summary>
        private Color DrawnColor(ScreenDrawing pDrawing)
        {
            // XOR and NOT-XOR pens are combined with the control's background colour alone, unlike
            // ArcGIS Engine, whose raster operation combines the pen with the pixels already
            // drawn, so over a feature the colour differs.
            int nColor = ColorOf(pDrawing.Symbol).ToArgb() & 0xFFFFFF, nBack = BackColor.ToArgb() & 0xFFFFFF;
            if (pDrawing.Symbol.ROP2 == esriRasterOpCode.esriROPXOrPen) nColor ^= nBack;
            if (pDrawing.Symbol.ROP2 == esriRasterOpCode.esriROPNotXOrPen) nColor = ~(nColor ^ nBack) & 0xFFFFFF;
            return Color.FromArgb(255, Color.FromArgb(nColor));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_bTracking && m_bTrackPan) g.TranslateTransform(m_CurPoint.X - m_DownPoint.X, m_CurPoint.Y - m_DownPoint.Y);
            for (int i = m_Map.LayerCount - 1; i >= 0; i--)
            {
                IGeoFeatureLayer pLayer = m_Map.get_Layer(i) as IGeoFeatureLayer;
                if (pLayer == null || !pLayer.Visible) continue;
                // The renderer is always cast to ISimpleRenderer, so a layer with any other
                // renderer throws here, unlike ArcGIS Engine, which draws with it.
                ISymbol pSymbol = ((ISimpleRenderer)pLayer.Renderer).Symbol;
                Color fill = pSymbol is IFillSymbol ? ColorOf(((IFillSymbol)pSymbol).Color) : Color.Empty;
                IFeatureCursor pCursor = pLayer.Search(null, false);
                for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
                    DrawGeometry(g, pFeature.Shape, ColorOf(pSymbol), fill);
            }
            foreach (KeyValuePair<ILayer, IFeature> pSelected in m_Map.Selection)
                DrawGeometry(g, pSelected.Value.Shape, Color.Cyan, Color.Empty);
            foreach (IElement pElement in m_Map.Elements)
                DrawGeometry(g, pElement.Geometry, ColorOf(((IMarkerElement)pElement).Symbol.Color), Color.Empty);
            g.ResetTransform();
            foreach (ScreenDrawing pDrawing in ((ScreenDisplayClass)m_Map.ScreenDisplay).Drawings)
            {
                if (pDrawing.Text == null) { DrawGeometry(g, pDrawing.Geometry, DrawnColor(pDrawing), Color.Empty); continue; }
                TextSymbolClass pText = (TextSymbolClass)pDrawing.Symbol;
                PointF pt = Transform.FromMapPoint(((IPoint)pDrawing.Geometry).X, ((IPoint)pDrawing.Geometry).Y);
                g.TranslateTransform(pt.X, pt.Y);
                g.RotateTransform((float)-pText.Angle);
                using (Font pFont = pText.CreateFont())
                using (Brush pBrush = new SolidBrush(DrawnColor(pDrawing)))
                using (StringFormat pFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(pDrawing.Text, pFont, pBrush, 0, 0, pFormat);
                g.ResetTransform();
            }
            if (m_bTracking && !m_bTrackPan)
                using (Pen pPen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawRectangle(pPen, Math.Min(m_DownPoint.X, m_CurPoint.X), Math.Min(m_DownPoint.Y, m_CurPoint.Y), Math.Abs(m_CurPoint.X - m_DownPoint.X), Math.Abs(m_CurPoint.Y - m_DownPoint.Y));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
        #endregion
    }
}
