/*
 * Map tool that zooms to a rectangle the user drags. The rectangle is tracked on the screen
 * display, and a very thin rectangle is reshaped toward the screen's aspect ratio. The result is
 * set as the map control's extent, and the view is then recentred on the middle of the dragged
 * rectangle.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.MapControl;


namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class ZoomIn : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        public override string Caption
        {
            get { return "放大"; }
        }
        public override string ClassName
        {
            get { return "ZoomIn"; }
        }
        public override string Name
        {
            get { return "ZoomIn"; }
        }
        public override int CmdIndex
        {
            get { return 3; }
        }
        public override bool IsAddToToolBar
        {
            get { return true; }
        }
        public override bool IsMutexWithOther
        {
            get { return false; }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.ZoomIn24Ico; }
        }
        // One icon for the class: the framework keeps the cursor handle, which lives as long as the icon.
        private static readonly System.Drawing.Icon m_CursorIcon = ResMouseCursor.ZoomIn32IcoM;
        public override int Cursor
        {
            get { return m_CursorIcon.Handle.ToInt32(); }
        }
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                IRubberBand pRubberBand = new RubberEnvelopeClass();
                IActiveView pActiveView = (IActiveView)m_pMap;
                ISymbol pSym = new SimpleFillSymbolClass();
                // TrackNew draws a rubber-band rectangle with a default fill symbol while the
                // mouse is held, and returns it as an envelope.
                IEnvelope pEnvelope = (IEnvelope)pRubberBand.TrackNew(pActiveView.ScreenDisplay, pSym);
                // A click without a drag gives an empty envelope, which leaves the view as it is.
                if (pEnvelope.IsEmpty) return;
                IPoint pPoint = new PointClass();
                // The centre is taken from the rectangle as dragged, before the aspect correction
                // below changes its sides.
                pPoint.X = (pEnvelope.XMin + pEnvelope.XMax) / 2;
                pPoint.Y = (pEnvelope.YMin + pEnvelope.YMax) / 2;

                // Width-to-height ratio of the primary screen, about 1.78 for 1920 by 1080.
                double dScale = (double)Screen.PrimaryScreen.Bounds.Width / (double)Screen.PrimaryScreen.Bounds.Height;
                if (pEnvelope.Height > 2 * pEnvelope.Width)
                {
                    // Only a rectangle more than twice as tall as it is wide is changed. On a 16:9
                    // screen, 100 wide by 300 tall becomes 100 by about 56.25.
                    pEnvelope.Height = pEnvelope.Width / dScale;
                }
                else if (pEnvelope.Width > 2 * pEnvelope.Height)
                {
                    // A rectangle more than twice as wide as it is tall gets its width reset, so
                    // 300 by 100 becomes about 177.8 by 100. Shapes between the two limits are
                    // left unchanged.
                    pEnvelope.Width = pEnvelope.Height * dScale;
                }

                AxMapControl pMapControl = (AxMapControl)m_pMapControl;
                pMapControl.Extent = pEnvelope;
                // Setting the extent may shift the view's centre, so CenterAt puts the dragged
                // rectangle's middle back in the centre.
                pMapControl.CenterAt(pPoint);
            }
            catch (Exception)
            {
            }
        }
    }
}
