/*
 * Base class for map commands. The host passes its map control to OnCreate once, which stores the
 * control, its map and its form for subclasses to use. On each button press the host calls
 * OnClick, which runs the CreateMore hook. Subclasses supply the caption, names and index, and may
 * override the flags and the bitmap.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.MapControl;

namespace IXVOTEC.MSRP.BaseCommandAndTool
{
    /// <summary>
    /// 地图命令基类：宿主以地图控件调用 OnCreate，点击按钮时调用 OnClick。
    /// </summary>
    public abstract class BaseCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
        #region 成员变量
        protected IMap m_pMap;                  //当前地图
        protected object m_pMapControl;         //地图控件（宿主传入的 hook）
        protected Form m_ParentForm;            //地图控件所在窗体
        #endregion

        #region 属性
        public abstract string Caption { get; }
        public abstract string ClassName { get; }
        public abstract string Name { get; }
        public abstract int CmdIndex { get; }
        public virtual bool IsAddToToolBar { get { return true; } }
        public virtual bool IsMutexWithOther { get { return false; } }
        public virtual bool IsFlowSeparator { get { return false; } }
        public virtual System.Drawing.Bitmap GetBitmap { get { return null; } }
        #endregion

        #region 运行
        /// <summary>
        /// 保存地图控件、其地图及所在窗体
        /// </summary>
        public virtual void OnCreate(object hook)
        {
            m_pMapControl = hook;
            // The hook must be an AxMapControl, or the cast throws; FindForm gives null unless the
            // control already sits on a form, which is why the host adds it before the tools are
            // created.
            AxMapControl pMapControl = (AxMapControl)hook;
            m_pMap = pMapControl.Map;
            m_ParentForm = pMapControl.FindForm();
        }

        /// <summary>
        /// 命令的动作；工具被选中时的准备
        /// </summary>
        public virtual void OnClick()
        {
            // An override of OnClick that does not call the base method skips CreateMore.
            CreateMore();
        }

        public virtual void CreateMore()
        {
        }
        #endregion
    }
}
