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

        public void GetItemInfo(int pos, ESRI.ArcGIS.SystemUI.IItemDef itemDef)
        {
            // Any caller that asks this definition for its items gets an exception, so the count
            // below lists no usable entries.
            throw new Exception("The method or operation is not implemented.");
        }

        public int ItemCount
        {
            get
            {
                // Reports eleven items regardless of GetItemInfo; changing it alters what a host
                // expects to read.
                return 11;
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
