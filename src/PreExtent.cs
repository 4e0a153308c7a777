/*
 * Steps the map back to the previous extent in the active view's extent history. CreateMore casts
 * the map to IActiveView, takes its extent stack and undoes only when that stack reports a step
 * back. The other properties give the host a fixed index, caption, names, a flag and the back
 * icon.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;


using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ZipName;
namespace IXVOTEC.MSRP.BaseMapOperator
{
    public class PreExtent : BaseCommand
    {
        public override void CreateMore()
        {
            IActiveView pActive = (IActiveView)m_pMap;
            IExtentStack pStack = pActive.ExtentStack;
            // With no earlier extent recorded, CanUndo is false and the view stays as it is; after
            // an Undo, NextExtent can redo forward again.
            if (pStack.CanUndo())
            {
                pStack.Undo();
            }
         }

        public override int CmdIndex
        {
            get
            {
                return 8;
            }
        }

        public override string Caption
        {
            get
            {
                return "前一视图";
            }
        }

        public override string ClassName
        {
            get
            {
                return "PreExtent";
            }
        }

        public override string Name
        {
            get
            {
                return "PreExtent";
            }
        }

        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get { return Resbmp.Pre24Ico; }

        }

    }


}
