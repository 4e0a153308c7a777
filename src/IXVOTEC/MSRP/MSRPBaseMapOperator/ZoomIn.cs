/*
 * A map tool that lets the user drag a rectangle and then zooms the view to it. The base tool
 * class receives fixed identity values from the overridden properties. All the work happens in
 * OnMouseDown, which turns one press-drag-release into a new view extent.
 */
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MSRPBaseMapOperator
{
    public class ZoomIn : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        public override string Caption
        {
            get
            {
                return "地图放大工具";
            }
        }

        public override string ClassName
        {
            get
            {
                return "ZoomIn";
            }
        }

        public override string Name
        {
            get
            {
                return "ZoomIn";
            }
        }

        public override int CmdIndex
        {
            get
            {
                return 1;
            }
        }

        public override bool IsAddToToolBar
        {
            get
            {
                return true;
            }
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            IRubberBand trackEnv = new RubberEnvelopeClass();
            IActiveView activeView = m_pMap as IActiveView;
            ISymbol symbol = new SimpleFillSymbolClass();
            // TrackNew follows the drag from this press until the button is released and returns
            // the dragged shape.
            IEnvelope zoomedEnv = trackEnv.TrackNew(activeView.ScreenDisplay, symbol) as IEnvelope;
            // A click without a drag gives an empty envelope, which leaves the view as it is.
            if (zoomedEnv == null || zoomedEnv.IsEmpty) return;

            activeView.Extent = zoomedEnv;
            // Setting Extent alone does not redraw the display, so Refresh is needed to show the
            // zoomed area.
            activeView.Refresh();
        }
    }
}
