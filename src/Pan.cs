/*
 * Map tool that pans the view by dragging. A mouse press hands control to the display's pan
 * tracking, and while the tool is active it shows a pan cursor taken from one icon shared by every
 * instance.
 */
using System;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class Pan : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                ESRI.ArcGIS.Carto.IActiveView pActiveView = (ESRI.ArcGIS.Carto.IActiveView)m_pMap;
                // TrackPan follows the mouse while the button is held and moves the display with
                // it. Any exception raised here is caught and ignored.
                pActiveView.ScreenDisplay.TrackPan();
            }
            catch (System.Exception)
            {
            }
        }
        // One icon for the class: the framework keeps the cursor handle, which lives as long as the icon.
        private static readonly System.Drawing.Icon m_CursorIcon = ResMouseCursor.平移;
        public override int Cursor
        {
            // The icon's native handle is passed on as a 32-bit int, the type the base property
            // uses.
            get { return m_CursorIcon.Handle.ToInt32(); }
        }

        public override int CmdIndex
        {
            get { return 2; }
        }
        public override string Caption
        {
            get { return "平移"; }
        }
        public override string ClassName
        {
            get { return "Pan"; }
        }
        public override string Name
        {
            get { return "Pan"; }
        }
        public override bool IsMutexWithOther
        {
            get { return false; }
        }
        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.Pan24Ico; }
        }
    }
}
