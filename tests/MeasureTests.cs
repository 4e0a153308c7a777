/*
 * Checks the Measure tool's rubber line: after a press and two moves, only the latest line and its
 * length label remain on the screen display, and the release clears them.
 */
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace IXVOTEC.MSRP.BaseMapOperator.Tests
{
    public class MeasureTests
    {
        [Fact]
        public void Measure_ShowsTheLengthAtTheMidpointWithTheLabelCutOutOfTheLine()
        {
            using (MapFixture f = new MapFixture())
            {
                // 50 pixels a map unit.
                f.Control.Extent = new EnvelopeClass { XMin = 0, YMin = 0, XMax = 8, YMax = 6 };
                ScreenDisplayClass pDisplay = (ScreenDisplayClass)f.Control.ActiveView.ScreenDisplay;
                f.Choose<Measure>();
                // The press is map (2, 1) and the last move is map (5, 5): 3 across and 4 up give
                // a length of 5 and a midpoint of (3.5, 3).
                f.Control.Down(100, 250);
                f.Control.MoveTo(300, 250);
                f.Control.MoveTo(250, 50);

                // The first frame was wiped: one label and one line are left.
                ScreenDrawing pText = pDisplay.Drawings.Single(d => d.Text != null);
                Assert.Equal("[5.00]", pText.Text);
                Assert.Equal(new[] { 3.5, 3 }, new[] { ((IPoint)pText.Geometry).X, ((IPoint)pText.Geometry).Y });
                IPolyline pLine = (IPolyline)pDisplay.Drawings.Single(d => d.Text == null).Geometry;
                Assert.Equal(2, ((ISegmentCollection)pLine).SegmentCount);
                // The 5-unit line, less the gap around the label, must come out between 3 and 4.5.
                Assert.InRange(pLine.Length, 3, 4.5);

                f.Control.Up(250, 50);
                Assert.Empty(pDisplay.Drawings);
            }
        }
    }
}
