/*
 * Covers the toolbar definition, the PickupXY tool and the SketchProp tool. The first test creates
 * every toolbar item from its ID by reflection; the others click the map and read the window that
 * the tool opens. Each test builds a fresh MapFixture, so layer settings and open forms do not
 * carry over between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.BaseCommandAndTool;
using Xunit;

namespace IXVOTEC.MSRP.BaseMapOperator.Tests
{
    /// <summary>The toolbar definition and the two windows that its new tools open.</summary>
    public class StartTests
    {
        [Fact]
        public void ToolBarDef_GivesElevenItemsThatAllCreate()
        {
            using (MapFixture f = new MapFixture())
            {
                IToolBarDef pToolBarDef = new ToolBarDef();
                Assert.Equal(11, pToolBarDef.ItemCount);
                BaseCommand[] pItems = Enumerable.Range(0, pToolBarDef.ItemCount).Select(i =>
                {
                    IItemDef pItemDef = new ItemDefClass();
                    pToolBarDef.GetItemInfo(i, pItemDef);
                    // Each ID must be a full type name in ToolBarDef's assembly; CreateInstance
                    // gives null for an unknown name, and the test then fails at OnCreate.
                    BaseCommand pCommand = (BaseCommand)typeof(ToolBarDef).Assembly.CreateInstance(pItemDef.ID);
                    pCommand.OnCreate(f.Control);
                    Assert.NotNull(pCommand.GetBitmap);
                    return pCommand;
                }).ToArray();
                // The command indexes skip 4 and 7, and every item's name must be different.
                Assert.Equal(new[] { 1, 2, 3, 5, 6, 8, 9, 10, 11, 12, 13 }, pItems.Select(c => c.CmdIndex));
                Assert.Equal(11, pItems.Select(c => c.Name).Distinct().Count());
            }
        }

        [Fact]
        public void PickupXY_ShowsTheClickedPointAndUpdatesItOnTheNextClick()
        {
            using (MapFixture f = new MapFixture())
            {
                // The view is shifted half a unit to the right, so pixel (123, 45) is map (123.5,
                // 255): x + 0.5 and 300 - y.
                f.Control.Extent = new EnvelopeClass { XMin = 0.5, YMin = 0, XMax = 400.5, YMax = 300 };
                f.Choose<PickupXY>();
                f.Control.ClickAt(123, 45);
                frmPickupXY form = f.OpenForm<frmPickupXY>();
                Assert.True(form.Visible);
                Assert.Equal(new[] { "123.500", "255.000" }, new[] { "txtX", "txtY" }.Select(n => form.Controls[n].Text));

                // A second click refills the same window: (10, 20) gives (10.5, 280).
                f.Control.ClickAt(10, 20);
                Assert.Same(form, f.OpenForm<frmPickupXY>());
                Assert.Equal(new[] { "10.500", "280.000" }, new[] { "txtX", "txtY" }.Select(n => form.Controls[n].Text));
            }
        }

        [Fact]
        public void SketchProp_ListsTheVerticesAndMarksTheChosenOne()
        {
            using (MapFixture f = new MapFixture())
            {
                PolylineClass pLine = new PolylineClass();
                object missing = Type.Missing;
                pLine.AddPoint(new PointClass { X = 250, Y = 50, Z = 1 }, ref missing, ref missing);
                pLine.AddPoint(new PointClass { X = 280, Y = 90, Z = 2 }, ref missing, ref missing);
                pLine.AddPoint(new PointClass { X = 280, Y = 120, Z = 2 }, ref missing, ref missing);
                // Added as the road layer's third feature, with KIND code 2.
                IFeature pFeature = MapFixture.AddFeature(f.Road, pLine, "解放路", "2");
                f.Choose<SketchProp>();
                // Pixel (280, 200) is map (280, 100), on the segment from (280, 90) to (280, 120)
                // and far from the other roads and the well.
                f.Control.ClickAt(280, 200);
                frmSketchProp form = f.OpenForm<frmSketchProp>();
                Assert.True(form.Visible);
                TreeView tvw = (TreeView)form.Controls.Find("tvwAllFeature", true)[0];
                TreeNode pLayerNode = tvw.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("道路", pLayerNode.Text);
                Assert.Equal("解放路", pLayerNode.Nodes.Cast<TreeNode>().Single().Text);

                tvw.SelectedNode = pLayerNode.Nodes[0];
                Assert.Same(pFeature, f.Control.TheMap.Selection.Single().Value);
                ListView lv = (ListView)form.Controls.Find("lvwProperty", true)[0];
                // Each row is index|x|y|z|length|angle, with the last two empty for the first
                // vertex: 30 across and 40 up give 50 and 36.870 degrees, atan(30/40), and a
                // straight rise of 30 gives 30 and 0.
                Assert.Equal(new[] { "0|250.000|50.000|1.000||", "1|280.000|90.000|2.000|50.000|36.870", "2|280.000|120.000|2.000|30.000|0.000" },
                    lv.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

                // Choosing a row puts one CurPoint diamond marker at that vertex; choosing another
                // moves it, so the list still holds just one element.
                lv.Items[1].Selected = true;
                IElement pMarker = f.Control.TheMap.Elements.Single();
                Assert.Equal("CurPoint", ((IElementProperties)pMarker).Name);
                Assert.Equal(esriSimpleMarkerStyle.esriSMSDiamond, ((ISimpleMarkerSymbol)((IMarkerElement)pMarker).Symbol).Style);
                Assert.Equal(new[] { 280.0, 90 }, new[] { ((IPoint)pMarker.Geometry).X, ((IPoint)pMarker.Geometry).Y });

                lv.Items[1].Selected = false;
                lv.Items[2].Selected = true;
                pMarker = f.Control.TheMap.Elements.Single();
                Assert.Equal(new[] { 280.0, 120 }, new[] { ((IPoint)pMarker.Geometry).X, ((IPoint)pMarker.Geometry).Y });

                // Closing must remove the marker and the selection as well as hide the window.
                form.Close();
                Assert.False(form.Visible);
                Assert.Empty(f.Control.TheMap.Elements);
                Assert.Equal(0, f.Control.Map.SelectionCount);

                // The application can exit with the window open.
                f.Control.ClickAt(280, 200);
                Assert.False(MapFixture.ExitIsCancelled());
            }
        }
    }
}
