using IXVOTEC.MSRP.BaseCommandAndTool;
namespace IXVOTEC.MSRP.BaseMapOperator
{
    /// <summary>
    /// Plain pointer tool. It has no mouse handlers of its own and only supplies the caption, icon
    /// and cursor the tool framework shows.
    /// </summary>
    public class Pointer : BaseTool
    {
        public override int CmdIndex
        {
            get
            {
                return 1;
            }
        }
        public override string Caption
        {
            get
            {
                return "指针";
            }
        }
        public override string ClassName
        {
            get
            {
                return "指针" ;
            }
        }
        public override string Name
        {
            get
            {
                return "Pointer";
            }
        }
        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }
        public override bool IsFlowSeparator
        {
            get
            {
                // True here marks this tool as the start of a new group in the tool flow, unlike
                // Measure, which returns false.
                return true;
            }
        }
        public override System.Drawing.Bitmap GetBitmap
        {
            get
            {
                return Resbmp.Pointer24Ico ;
            }

        }


        // One icon for the class: the framework keeps the cursor handle, which lives as long as the icon.
        private static readonly System.Drawing.Icon m_CursorIcon = ResMouseCursor.Pointer32IcoM;
        public override int Cursor
        {
            get
            {
                // The cursor is passed to the framework as a raw handle value, owned by the kept icon.
                return m_CursorIcon.Handle.ToInt32 () ;
            }
        }

    }
}
