/*
 * Command that zooms the map out by a fixed step around the current centre. It records the middle
 * of the present extent, enlarges the extent, and then recentres the map control on that point.
 */
namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class FixZoomOut : IXVOTEC.MSRP.BaseCommandAndTool.BaseCommand
    {
        public override void CreateMore()
        {
            ESRI.ArcGIS.Carto.IActiveView pActiveView = (ESRI.ArcGIS.Carto.IActiveView)m_pMap;
            ESRI.ArcGIS.Geometry.IEnvelope pEnvelope = pActiveView.Extent;
            ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            // Taken from the extent as it stands before the resize below.
            pPoint.X = pActiveView.Extent.XMin + pActiveView.Extent.Width / 2;
            pPoint.Y = pActiveView.Extent.YMin + pActiveView.Extent.Height / 2;
            // Each side grows by a factor of 1.2: a 1000 by 500 extent becomes 1200 by 600, and
            // FixZoomIn's 0.833 factor brings that back to about 999.6 by 499.8.
            pEnvelope.Width = pEnvelope.Width * 1.2;
            pEnvelope.Height = pEnvelope.Height * 1.2;
            pActiveView.Extent = pEnvelope;

            ESRI.ArcGIS.MapControl.AxMapControl pMapControl = (ESRI.ArcGIS.MapControl.AxMapControl)m_pMapControl;
            // Resizing may shift the envelope, so the map control is put back on the centre
            // recorded above.
            pMapControl.CenterAt(pPoint);
        }

        public override int CmdIndex
        {
            get { return 6; }
        }

        public override string Caption
        {
            get { return "固定缩小"; }
        }
        public override string ClassName
        {
            get { return "FixZoomOut"; }
        }

        public override bool IsAddToToolBar
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "FixZoomOut"; }
        }

        public override bool IsMutexWithOther
        {
            get { return false; }
        }

        public override bool IsFlowSeparator
        {
            get { return false; }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.FixZoomOut24Ico; }
        }

    }
}
