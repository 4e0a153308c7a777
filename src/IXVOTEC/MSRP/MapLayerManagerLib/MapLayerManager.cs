/*
 * Holds static state shared across the process: the per-user layer settings, keyed by upper-case
 * layer name, and one shared FeatureLayerFieldInfo.
 */
using System.Collections;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 当前用户的图层配置，以大写图层名为键，由宿主在登录时填写。
    /// </summary>
    public class MapLayerManager
    {
        /// <summary>
        /// A Hashtable accepts any key and value, so readers have to cast each entry to
        /// MapUserLayerInfo.
        /// </summary>
        private static readonly Hashtable m_CurUserLayerSetting = new Hashtable();

        public static Hashtable CurUserLayerSetting
        {
            get { return m_CurUserLayerSetting; }
        }
    }

    /// <summary>
    /// 用户的一个图层配置
    /// </summary>
    public class MapUserLayerInfo
    {
        /// <summary>
        /// 图层是否在界面中列出
        /// </summary>
        public bool LayermShowUIControl { get; set; }
    }

    /// <summary>
    /// 图层字段信息
    /// </summary>
    public class FeatureLayerFieldInfoManager
    {
        /// <summary>
        /// There is one instance for the whole process; setting its FeatureLayer replaces the field
        /// info that every caller sees.
        /// </summary>
        private static readonly ZipName.FeatureLayerFieldInfo m_ZipFieldName = new ZipName.FeatureLayerFieldInfo();

        public static ZipName.FeatureLayerFieldInfo ZipFieldName
        {
            get { return m_ZipFieldName; }
        }
    }
}
