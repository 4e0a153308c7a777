/*
 * Checks the view tools by choosing each one on a fresh MapFixture map and comparing the resulting
 * extent, read through MapFixture.Box, with exact expected corners. The fixed zooms scale the view
 * about a centre of (200,150). The drag tools turn screen pixels into map units one for one, with
 * the y axis flipped.
 */
using System.Windows.Forms;
using Xunit;

namespace IXVOTEC.MSRP.BaseMapOperator.Tests
{
    /// <summary>The tools that change the view, as the host chooses them and the user drags.</summary>
    public class ViewTests
    {
        [Fact]
        public void FixZoomIn_ShrinksTheViewAboutItsCentre()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<FixZoomIn>();
                // The expected box is 333.2 by 249.9 about (200,150), a smaller view than the 480
                // by 360 one FixZoomOut gives.
                Assert.Equal(new[] { 33.4, 25.05, 366.6, 274.95 }, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void FixZoomOut_GrowsTheViewAboutItsCentre()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<FixZoomOut>();
                Assert.Equal(new[] { -40.0, -30, 440, 330 }, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void PreAndNextExtent_WalkTheViewsAndStopAtEitherEnd()
        {
            using (MapFixture f = new MapFixture())
            {
                double[] first = MapFixture.Box(f.Control.Extent);
                f.Choose<FixZoomIn>();
                double[] zoomed = MapFixture.Box(f.Control.Extent);
                // Choosing PreExtent already steps back once, so the first view returns before any
                // click; the later clicks check that each end of the history holds still.
                PreExtent pre = f.Choose<PreExtent>();
                Assert.Equal(first, MapFixture.Box(f.Control.Extent));
                pre.OnClick();
                Assert.Equal(first, MapFixture.Box(f.Control.Extent));
                NextExtent next = f.Choose<NextExtent>();
                Assert.Equal(zoomed, MapFixture.Box(f.Control.Extent));
                next.OnClick();
                Assert.Equal(zoomed, MapFixture.Box(f.Control.Extent));

                // A new view after going back drops the views ahead.
                pre.OnClick();
                // Zooming out after stepping back clears the forward views, so the click on
                // NextExtent below leaves the zoomed-out view in place.
                f.Choose<FixZoomOut>();
                double[] zoomedOut = MapFixture.Box(f.Control.Extent);
                next.OnClick();
                Assert.Equal(zoomedOut, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void ZoomIn_ViewBecomesTheDraggedBox()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<ZoomIn>();
                f.Control.Drag(100, 100, 200, 180);
                // Screen y runs down while map y runs up, so rows 100 and 180 become map y 200 and
                // 120.
                Assert.Equal(new[] { 100.0, 120, 200, 200 }, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void ZoomIn_BoxPastTwoToOneTakesTheScreenRatioAboutItsCentre()
        {
            using (MapFixture f = new MapFixture())
            {
                double dScale = (double)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height;
                f.Choose<ZoomIn>();
                f.Control.Drag(100, 100, 300, 120);
                // A 200 by 20 box is ten to one, so the 20 height and the centre x of 200 are
                // kept, and the width becomes 20 times the screen ratio.
                Assert.Equal(MapFixture.Box(new ESRI.ArcGIS.Geometry.EnvelopeClass { XMin = 200 - 10 * dScale, XMax = 200 + 10 * dScale, YMin = 180, YMax = 200 }),
                    MapFixture.Box(f.Control.Extent));

                f.Control.Drag(100, 100, 120, 200);
                // A 20 by 100 box is also past two to one, so only its shape is checked, to six
                // places.
                Assert.Equal(f.Control.Extent.Width / dScale, f.Control.Extent.Height, 6);
            }
        }

        [Fact]
        public void OtherVersionZoomIn_ViewBecomesTheDraggedBox()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<IXVOTEC.MSRP.MSRPBaseMapOperator.ZoomIn>();
                f.Control.Drag(100, 100, 300, 120);
                // The ZoomIn from the MSRPBaseMapOperator namespace keeps the same 200 by 20 box
                // unchanged.
                Assert.Equal(new[] { 100.0, 180, 300, 200 }, MapFixture.Box(f.Control.Extent));
            }
        }

        [Fact]
        public void Pan_ViewMovesWithTheDrag()
        {
            using (MapFixture f = new MapFixture())
            {
                f.Choose<Pan>();
                f.Control.Drag(100, 100, 150, 80);
                // Dragging 50 pixels right and 20 up shifts the view 50 left and 20 down.
                Assert.Equal(new[] { -50.0, -20, 350, 280 }, MapFixture.Box(f.Control.Extent));
            }
        }
    }
}
