/*
 * Caches the alias and coded-value domain of each field of one feature layer, keyed by field
 * index, and turns stored codes into their names for display.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace ZipName
{
    /// <summary>
    /// 一个字段的显示信息
    /// </summary>
    public class FieldNameInfo
    {
        public string FieldChName { get; set; }     //显示名（字段别名）
        public bool IsCboInput { get; set; }        //值是否取自代码表
        public ICodedValueDomain CodeDomain { get; set; }
    }

    /// <summary>
    /// 一个图层的字段信息：设置 FeatureLayer 时按字段序号读取其字段别名和代码表
    /// </summary>
    public class FeatureLayerFieldInfo
    {
        private readonly Dictionary<int, FieldNameInfo> m_AllFieldInfoDict = new Dictionary<int, FieldNameInfo>();

        public Dictionary<int, FieldNameInfo> AllFieldInfoDict
        {
            get { return m_AllFieldInfoDict; }
        }

        public IFeatureLayer FeatureLayer
        {
            set
            {
                // Each assignment clears the cache and refills it in the layer's field order, so
                // the indexes match only that layer's feature class.
                m_AllFieldInfoDict.Clear();
                IFields pFields = value.FeatureClass.Fields;
                for (int i = 0; i < pFields.FieldCount; i++)
                {
                    ICodedValueDomain pDomain = pFields.get_Field(i).Domain as ICodedValueDomain;
                    // IsCboInput is true exactly when the field's domain is a coded-value domain;
                    // any other domain leaves CodeDomain null.
                    m_AllFieldInfoDict[i] = new FieldNameInfo { FieldChName = pFields.get_Field(i).AliasName, IsCboInput = pDomain != null, CodeDomain = pDomain };
                }
            }
        }

        /// <summary>
        /// 要素字段值在代码表中的名称；代码表中没有时为原值
        /// </summary>
        public string GetFeatureFieldValue(IFeature pFeature, int i)
        {
            object pValue = pFeature.get_Value(i);
            ICodedValueDomain pDomain = m_AllFieldInfoDict[i].CodeDomain;
            // The field must have a coded-value domain, because CodeDomain is null otherwise and
            // CodeCount then throws. Codes and values are compared as text, so code 1 matches the
            // value "1". With the domain 1=A, the value 1 gives A and the value 3 gives 3.
            for (int j = 0; j < pDomain.CodeCount; j++)
            {
                if (pDomain.get_Value(j).ToString() == pValue.ToString()) return pDomain.get_Name(j);
            }
            return pValue.ToString();
        }
    }
}
