/*
 * A coordinate-picking tool: each mouse press on the map converts the pixel into map coordinates
 * and shows them in a frmPickupXY window owned by the host form.
 */
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    #region 坐标拾取
    /// <summary>
    /// 坐标拾取工具：单击地图，在提取坐标点窗口中显示该点的地图坐标
    /// </summary>
    public class PickupXY : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        private frmPickupXY m_frmPickupXY;
        public override string Caption { get { return "坐标拾取"; } }
        public override string ClassName { get { return "PickupXY"; } }
        public override int CmdIndex { get { return 11; } }
        public override string Name { get { return "PickupXY"; } }
        public override bool IsMutexWithOther { get { return false; } }
        public override Bitmap GetBitmap { get { return Resbmp.PickupXY; } }

        /// <summary>
        /// 窗口只创建一次，之后的单击只更新坐标
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // Any mouse button picks a point. The map must also be an IActiveView, because the
            // pixel is mapped through its screen display.
            IPoint pPoint = ((IActiveView)m_pMap).ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
            // A window that has been closed is disposed, so a new one is created; otherwise the
            // window already open just takes the new values.
            if (m_frmPickupXY == null || m_frmPickupXY.IsDisposed)
            {
                m_frmPickupXY = new frmPickupXY(pPoint.X, pPoint.Y);
            }
            else
            {
                m_frmPickupXY.CoordinateX = pPoint.X;
                m_frmPickupXY.CoordinateY = pPoint.Y;
            }
            m_frmPickupXY.Show(m_ParentForm);
        }
    }
    #endregion
}
