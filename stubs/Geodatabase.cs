// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase), which can't be had here: in-memory feature
// classes that the host builds, with fields, coded-value domains, features and a spatial search.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFeatureType { esriFTSimple = 1, esriFTAnnotation = 11 }
    public enum esriSpatialRelEnum { esriSpatialRelUndefined = 0, esriSpatialRelIntersects = 1 }

    public interface IDomain { }

    public interface ICodedValueDomain : IDomain
    {
        int CodeCount { get; }
        object get_Value(int index);
        string get_Name(int index);
        void AddCode(object value, string name);
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        IDomain Domain { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int index);
        int FindField(string name);
    }

    public interface IFeature
    {
        int OID { get; }
        IGeometry Shape { get; set; }
        IGeometry ShapeCopy { get; }
        IFields Fields { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IQueryFilter { }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        esriFeatureType FeatureType { get; }
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
        IFeature CreateFeature();
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
    }

    public class CodedValueDomainClass : ICodedValueDomain
    {
        private readonly List<KeyValuePair<object, string>> m_Codes = new List<KeyValuePair<object, string>>();
        public int CodeCount { get { return m_Codes.Count; } }
        public object get_Value(int index) { return m_Codes[index].Key; }
        public string get_Name(int index) { return m_Codes[index].Value; }
        public void AddCode(object value, string name) { m_Codes.Add(new KeyValuePair<object, string>(value, name)); }
    }

    public class FieldClass : IField
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public IDomain Domain { get; set; }
    }

    public class FieldsClass : IFields
    {
        internal readonly List<IField> m_Fields = new List<IField>();
        public int FieldCount { get { return m_Fields.Count; } }
        public IField get_Field(int index) { return m_Fields[index]; }
        public int FindField(string name) { return m_Fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public void AddField(IField pField) { m_Fields.Add(pField); }
    }

    public class SpatialFilterClass : ISpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; }
    }

    /// <summary>
    /// A feature class held in memory. Its first two fields are OBJECTID and SHAPE, as in a
    /// geodatabase; the host's fields follow.
    /// </summary>
    public class FeatureClass : IFeatureClass
    {
        private readonly List<IFeature> m_Features = new List<IFeature>();
        private readonly FieldsClass m_Fields = new FieldsClass();

        public FeatureClass(string aliasName, esriGeometryType shapeType, IEnumerable<IField> fields)
        {
            AliasName = aliasName;
            ShapeType = shapeType;
            m_Fields.AddField(new FieldClass { Name = "OBJECTID", AliasName = "OBJECTID" });
            m_Fields.AddField(new FieldClass { Name = "SHAPE", AliasName = "SHAPE" });
            foreach (IField pField in fields) m_Fields.AddField(pField);
        }

        public string AliasName { get; private set; }
        /// <summary>
        /// Always reports a simple feature class, while ArcGIS reports the class's own type, such
        /// as annotation.
        /// </summary>
        public esriFeatureType FeatureType { get { return esriFeatureType.esriFTSimple; } }
        public esriGeometryType ShapeType { get; private set; }
        public IFields Fields { get { return m_Fields; } }

        public IFeature CreateFeature()
        {
            // The feature joins the class at once and there is no Store, whereas in ArcGIS a
            // created feature is written only when stored.
            Feature pFeature = new Feature(this, m_Features.Count + 1);
            m_Features.Add(pFeature);
            return pFeature;
        }

        /// <summary>All features, or those whose shape intersects a spatial filter's geometry.</summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            // SpatialRel and recycling are ignored: intersection is always used and every feature
            // is its own object, while ArcGIS applies the filter's relation and a recycling cursor
            // reuses one feature object.
            ISpatialFilter pSpatialFilter = filter as ISpatialFilter;
            IEnumerable<IFeature> pFound = m_Features;
            if (pSpatialFilter != null && pSpatialFilter.Geometry != null)
            {
                NetTopologySuite.Geometries.Geometry pFilterGeometry = GeometryBase.ToNts(pSpatialFilter.Geometry);
                pFound = m_Features.Where(f => f.Shape != null && GeometryBase.ToNts(f.Shape).Intersects(pFilterGeometry));
            }
            return new FeatureCursor(pFound.ToList());
        }

        private class FeatureCursor : IFeatureCursor
        {
            private readonly Queue<IFeature> m_Queue;
            public FeatureCursor(List<IFeature> pFeatures) { m_Queue = new Queue<IFeature>(pFeatures); }
            public IFeature NextFeature() { return m_Queue.Count > 0 ? m_Queue.Dequeue() : null; }
        }

        private class Feature : IFeature
        {
            private readonly object[] m_Values;

            public Feature(FeatureClass pClass, int nOID)
            {
                Fields = pClass.Fields;
                OID = nOID;
                m_Values = Enumerable.Repeat((object)DBNull.Value, Fields.FieldCount).ToArray();
                m_Values[0] = nOID;
            }

            public int OID { get; private set; }
            public IFields Fields { get; private set; }
            public IGeometry Shape { get { return m_Values[1] as IGeometry; } set { m_Values[1] = value; } }
            public IGeometry ShapeCopy { get { return ((GeometryBase)Shape).Copy(); } }
            public object get_Value(int index) { return m_Values[index]; }
            public void set_Value(int index, object value) { m_Values[index] = value; }
        }
    }
}
