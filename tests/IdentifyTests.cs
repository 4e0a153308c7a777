/*
 * Drives the Identify tool and frmIdentify through MapFixture: each test chooses the tool, clicks
 * pixels on the control, and then reads the form's tree, attribute list and layer combo or clicks
 * its context menu. Tree, Node, Rows and LayerCombo turn the form's controls into strings or nodes
 * for the asserts, so a renamed control or changed node text fails here first. In the fixture's
 * view, a click at pixel (x, y) searches around the map point (x, 300 - y).
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using Xunit;

namespace IXVOTEC.MSRP.BaseMapOperator.Tests
{
    /// <summary>Identify and its result window, as the user clicks the map and the window.</summary>
    public class IdentifyTests
    {
        private static string Tree(frmIdentify form)
        {
            // Gives "layer:feature,feature" for each layer node, with ";" between layers, and ""
            // for an empty tree.
            return string.Join(";", form.TreeViewOfUI.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text))));
        }

        private static TreeNode Node(frmIdentify form, string strLayer, string strFeature)
        {
            // Single throws when no node, or more than one, has the text; a null feature name
            // returns the layer node itself.
            TreeNode pLayer = form.TreeViewOfUI.Nodes.Cast<TreeNode>().Single(n => n.Text == strLayer);
            return strFeature == null ? pLayer : pLayer.Nodes.Cast<TreeNode>().Single(n => n.Text == strFeature);
        }

        private static string Rows(frmIdentify form)
        {
            // Finds lvFeatureInfo at any depth and gives each row as field=value, taking the value
            // from the second column.
            ListView lv = (ListView)form.Controls.Find("lvFeatureInfo", true)[0];
            return string.Join(";", lv.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));
        }

        private static ToolStripComboBox LayerCombo(frmIdentify form)
        {
            // Reads the private tscboLayers field by reflection, so renaming that field breaks
            // these tests at run time, not at compile time.
            return (ToolStripComboBox)typeof(frmIdentify).GetField("tscboLayers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void Identify_ListsFeaturesNearTheClickByNameElseObjectId()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<Identify>();
                // Pixel (150, 200) is map (150, 100), where the first road and the well lie; the
                // lamp there is not listed because its layer is kept out of the UI.
                f.Control.ClickAt(150, 200);
                frmIdentify form = f.OpenForm<frmIdentify>();
                Assert.True(form.Visible);
                Assert.Equal("道路:中山路;井:一号井", Tree(form));

                f.Control.ClickAt(150, 150);
                // Map (150, 150) touches only the second road, whose empty name is shown as 无名称.
                Assert.Equal("道路:无名称", Tree(form));
                f.Control.ClickAt(325, 75);
                // Map (325, 225) lies inside the parcel, whose layer has no name field, so its
                // node shows the object id.
                Assert.Equal("地块:1", Tree(form));
            }
        }

        [Fact]
        public void Identify_SearchesHalfAPercentOfTheViewOnEachSideOfTheClick()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<Identify>();
                // The view is 400 by 300, so the box reaches 2 units across and 1.5 up and down.
                f.Control.ClickAt(202, 199);
                Assert.Equal("道路:中山路", Tree(f.OpenForm<frmIdentify>()));
                // Map (203, 101) is 3 to the right, past the 2 allowed, and map (200, 102) is 2
                // up, past the 1.5.
                f.Control.ClickAt(203, 199);
                Assert.Equal("", Tree(f.OpenForm<frmIdentify>()));
                f.Control.ClickAt(200, 198);
                Assert.Equal("", Tree(f.OpenForm<frmIdentify>()));
            }
        }

        [Fact]
        public void ChoosingAFeature_SelectsItAndListsItsFieldsByDisplayName()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<Identify>();
                f.Control.ClickAt(150, 200);
                frmIdentify form = f.OpenForm<frmIdentify>();
                IFeature pRoad = f.Road.FeatureClass.Search(null, false).NextFeature();

                form.TreeViewOfUI.SelectedNode = Node(form, "道路", "中山路");
                // Choosing a feature node makes it the map's only selection; the rows use field
                // aliases, and KIND's code 1 shows as its domain name.
                Assert.Same(pRoad, f.Control.TheMap.Selection.Single().Value);
                Assert.Equal("OBJECTID=1;名称=中山路;等级=主干道", Rows(form));

                // A layer node stands for its first feature.
                form.TreeViewOfUI.SelectedNode = Node(form, "井", null);
                Assert.Same(f.Well, f.Control.TheMap.Selection.Single().Key);
                Assert.Equal("OBJECTID=1;名称=一号井", Rows(form));

                form.Close();
                Assert.False(form.Visible);
                Assert.Equal(0, f.Control.Map.SelectionCount);

                // The application can exit with the window open.
                f.Control.ClickAt(150, 200);
                Assert.False(MapFixture.ExitIsCancelled());
            }
        }

        [Fact]
        public void LayerChoice_SearchesTheVisibleLayersAllLayersOrOneLayer()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Well.Visible = false;
                f.Choose<Identify>();
                f.Control.ClickAt(150, 200);
                frmIdentify form = f.OpenForm<frmIdentify>();
                // The two search modes come first, then the layers in map order, without the lamp
                // layer that is kept out of the UI.
                Assert.Equal(new[] { "可见图层", "全部图层", "道路", "井", "地块" }, LayerCombo(form).Items.Cast<string>());
                Assert.Equal("道路:中山路", Tree(form));

                LayerCombo(form).SelectedIndex = 1;
                f.Control.ClickAt(150, 200);
                Assert.Equal("道路:中山路;井:一号井", Tree(form));

                LayerCombo(form).SelectedIndex = 3;
                f.Control.ClickAt(150, 200);
                // Index 3 is the well layer alone, so the road under the click is skipped.
                Assert.Equal("井:一号井", Tree(form));
            }
        }

        [Fact]
        public void ZoomToFeature_BuffersAPointAndGrowsALineByAHundred()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<Identify>();
                f.Control.ClickAt(150, 200);
                frmIdentify form = f.OpenForm<frmIdentify>();

                form.TreeViewOfUI.SelectedNode = Node(form, "井", "一号井");
                form.TreeViewOfUI.ContextMenuStrip.Items["tlmZoomToFeature"].PerformClick();
                // The well at (150, 100) gives a 200 by 200 view, 100 on each side of the point.
                Assert.Equal(new[] { 50.0, 0, 250, 200 }, MapFixture.Box(f.Control.Extent));

                form.TreeViewOfUI.SelectedNode = Node(form, "道路", "中山路");
                form.TreeViewOfUI.ContextMenuStrip.Items["tlmZoomToFeature"].PerformClick();
                // The road's envelope from (100, 100) to (200, 100) has no height; grown by 100 on
                // each side, it becomes (0, 0) to (300, 200).
                Assert.Equal(new[] { 0.0, 0, 300, 200 }, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void Export_WritesTheTitleAndRowsAndTheImageOrTheImageAlone()
        {
            using (MapFixture f = new MapFixture())
            {
                string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                f.Choose<Identify>();
                f.Control.ClickAt(150, 200);
                frmIdentify form = f.OpenForm<frmIdentify>();
                form.TreeViewOfUI.SelectedNode = Node(form, "道路", "中山路");

                // The answer is queued before the click because the save dialog blocks until it is
                // answered.
                MapFixture.AnswerSaveDialog(strFile);
                form.TreeViewOfUI.ContextMenuStrip.Items["tlmExportFeatureAndAttribute"].PerformClick();

                // The CSV opens with layer-feature as its title, then a header row and one row per
                // field under its display name.
                Assert.Equal(new[] { "道路-中山路", "字段,值", "OBJECTID,1", "名称,中山路", "等级,主干道" }, File.ReadAllLines(strFile));
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Path.ChangeExtension(strFile, ".png")))
                {
                    Assert.Equal(form.Size, bmp.Size);
                    // The line is drawn across the middle in the layer's colour, inside the margin.
                    Assert.Equal(System.Drawing.Color.FromArgb(0, 90, 200).ToArgb(), bmp.GetPixel(bmp.Width / 2, bmp.Height / 2).ToArgb());
                    Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(5, bmp.Height / 2).ToArgb());
                }

                // The feature alone goes to the chosen image file, with no attribute file.
                string strImage = Path.ChangeExtension(strFile, ".geo.png");
                MapFixture.AnswerSaveDialog(strImage);
                form.TreeViewOfUI.ContextMenuStrip.Items["tlmExportFeature"].PerformClick();
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(strImage))
                    Assert.Equal(form.Size, bmp.Size);
                Assert.False(File.Exists(Path.ChangeExtension(strImage, ".csv")));
            }
        }

        [Fact]
        public void GeometryImage_DrawsAPointAtTheCentreInBlackWithoutASymbol()
        {
            // With no symbol, the point is drawn black at the centre (50, 40) of the 100 by 80
            // image, while (20, 40), 30 pixels to its left, stays white.
            using (System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)frmIdentify.DrawGeometryToDC(100, 80, null, new ESRI.ArcGIS.Geometry.PointClass { X = 7, Y = 9 }, 10))
            {
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(50, 40).ToArgb());
                Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(20, 40).ToArgb());
            }
        }
    }
}
