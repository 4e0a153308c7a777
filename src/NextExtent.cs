/*
 * Moves the map forward to the next extent in the active view's extent history, going forward
 * again after a step back. CreateMore casts the map to IActiveView, takes its extent stack and
 * redoes only when that stack reports a step to redo. The remaining properties give the host this
 * command's fixed index, caption, names, flags and icon.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;


using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ZipName;
namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class NextExtent : BaseCommand
    {
        public override void CreateMore()
        {
            IActiveView pActive = (IActiveView)m_pMap;
            IExtentStack pStack = pActive.ExtentStack;
            // CanRedo is false until a step back has been taken, so the command then leaves the
            // view unchanged rather than calling Redo with nothing to go forward to.
            if (pStack.CanRedo())
            {
                pStack.Redo();
            }
        }

        public override int CmdIndex
        {
            get
            {
                return 9;
            }
        }

        public override string Caption
        {
            get
            {
                return "后一视图";
            }
        }

        public override string ClassName
        {
            get
            {
                return "NextExtent";
            }
        }

        public override string Name
        {
            get
            {
                return "NextExtent";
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
                return true;
            }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.Next24Ico; }

        }

    }


}
