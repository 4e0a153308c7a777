/*
 * Command that zooms the map in by a fixed step and keeps the view centred where it was. It reads
 * the current extent, shrinks it, and then recentres the map control on the point recorded
 * beforehand.
 */
namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class FixZoomIn : IXVOTEC.MSRP.BaseCommandAndTool.BaseCommand
    {
        public override void CreateMore()
        {
            ESRI.ArcGIS.Carto.IActiveView pActiveView = (ESRI.ArcGIS.Carto.IActiveView)m_pMap;
            ESRI.ArcGIS.Geometry.IEnvelope pEnvelope = pActiveView.Extent;
            ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            // The centre is recorded before the envelope is resized, so the view can be put back
            // on it afterwards.
            pPoint.X = pActiveView.Extent.XMin + pActiveView.Extent.Width / 2;
            pPoint.Y = pActiveView.Extent.YMin + pActiveView.Extent.Height / 2;
            // Scaling by 0.833, about 1/1.2, roughly undoes one FixZoomOut step: a 1200 by 600
            // extent becomes about 999.6 by 499.8.
            pEnvelope.Width = 0.833 * pEnvelope.Width;
            pEnvelope.Height = 0.833 * pEnvelope.Height;

            pActiveView.Extent = pEnvelope;

            ESRI.ArcGIS.MapControl.AxMapControl pMapControl = (ESRI.ArcGIS.MapControl.AxMapControl)m_pMapControl;
            // Changing the width and height may move the envelope's centre, so CenterAt restores
            // the recorded one.
            pMapControl.CenterAt(pPoint);
        }

        public override int CmdIndex
        {
            get { return 5; }
        }

        public override string Caption
        {
            get { return "固定放大"; }
        }
        public override string ClassName
        {
            get { return "FixZoomIn"; }
        }

        public override string Name
        {
            get { return "FixZoomIn"; }
        }

        public override bool IsMutexWithOther
        {
            get { return false; }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.FixZoomIn24Ico; }
        }
    }
}
