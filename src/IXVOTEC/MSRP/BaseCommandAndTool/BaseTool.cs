/*
 * Base class for map tools: it adds the mouse handlers and a cursor of 0, with each handler doing
 * nothing by default, so subclasses override only the events they use.
 */
namespace IXVOTEC.MSRP.BaseCommandAndTool
{
    /// <summary>
    /// 地图工具基类：地图控件把鼠标事件交给当前工具。
    /// </summary>
    public abstract class BaseTool : BaseCommand, ESRI.ArcGIS.SystemUI.ITool
    {
        public virtual int Cursor { get { return 0; } }

        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
        }
    }
}
