using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    /// <summary>
    /// Summary description for ToolBarDef.
    /// </summary>
    public class ToolBarDef : ESRI.ArcGIS.SystemUI.IToolBarDef
    {
        #region IToolBarDef Members

        public string Caption
        {
            get
            {
                return "地图操作";
            }
        }

        /// <summary>
        /// 工具栏各项，按 CmdIndex 排列
        /// </summary>
        private static readonly Type[] m_ItemTypes = { typeof(Pointer), typeof(Pan), typeof(ZoomIn), typeof(FixZoomIn), typeof(FixZoomOut),
            typeof(PreExtent), typeof(NextExtent), typeof(Identify), typeof(PickupXY), typeof(Measure), typeof(SketchProp) };

        public void GetItemInfo(int pos, ESRI.ArcGIS.SystemUI.IItemDef itemDef)
        {
            // The ID is the full class name of the item, which the host creates.
            itemDef.ID = m_ItemTypes[pos].FullName;
        }

        public int ItemCount
        {
            get
            {
                // One for each entry that GetItemInfo gives.
                return m_ItemTypes.Length;
            }
        }

        public string Name
        {
            get
            {
                return "ToolBarDef";
            }
        }

        #endregion
    }
}
