// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry), which can't be had here: a plain geometry
// model of points, envelopes, lines, polylines and polygons; the topological operations hand on
// to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType { esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryPolyline = 3, esriGeometryPolygon = 4, esriGeometryEnvelope = 5, esriGeometryLine = 13 }
    public enum esriGeometryDimension { esriGeometry0Dimension = 1, esriGeometry1Dimension = 2, esriGeometry2Dimension = 4 }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        IEnvelope Envelope { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double XMax { get; set; }
        double YMin { get; set; }
        double YMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        void PutCoords(double dXMin, double dYMin, double dXMax, double dYMax);
        void Expand(double dx, double dy, bool asRatio);
        bool IsEmpty { get; }
    }

    public interface ISegment : IGeometry
    {
        IPoint FromPoint { get; }
        IPoint ToPoint { get; }
        double Length { get; }
    }

    public interface ILine : ISegment
    {
        void PutCoords(IPoint pFrom, IPoint pTo);
        double Angle { get; }
    }

    public interface IPolyline : IGeometry
    {
        double Length { get; }
    }

    public interface IPolygon : IGeometry
    {
        void Close();
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint pPoint, ref object before, ref object after);
    }

    public interface ISegmentCollection
    {
        int SegmentCount { get; }
        ISegment get_Segment(int i);
        void AddSegment(ISegment pSegment, ref object before, ref object after);
    }

    public interface ITopologicalOperator
    {
        IGeometry Buffer(double distance);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        IGeometry Difference(IGeometry other);
    }

    public interface IVector3D
    {
        double XComponent { get; set; }
        double YComponent { get; set; }
        double ZComponent { get; set; }
        double Azimuth { get; }
    }

    /// <summary>
    /// Common part of the stand-in's geometries: the topological operations through NetTopologySuite.
    /// </summary>
    public abstract class GeometryBase : IGeometry, ITopologicalOperator
    {
        internal static readonly GeometryFactory m_Factory = new GeometryFactory();

        public abstract esriGeometryType GeometryType { get; }
        public abstract IEnvelope Envelope { get; }
        internal abstract NtsGeometry ToNts();
        internal virtual IGeometry Copy() { return (IGeometry)MemberwiseClone(); }

        internal static NtsGeometry ToNts(IGeometry pGeometry)
        {
            return ((GeometryBase)pGeometry).ToNts();
        }

        /// <summary>Lines of the result as a polyline, or its areas as a polygon.</summary>
        internal static IGeometry FromNts(NtsGeometry pGeometry, esriGeometryDimension dimension)
        {
            if (dimension == esriGeometryDimension.esriGeometry2Dimension)
            {
                PolygonClass pPolygon = new PolygonClass();
                foreach (Polygon pPart in PolygonExtracter.GetPolygons(pGeometry).Cast<Polygon>())
                    foreach (LineString pRing in new[] { pPart.Shell }.Concat(pPart.Holes))
                        pPolygon.m_Parts.Add(ToPoints(pRing));
                return pPolygon;
            }
            PolylineClass pPolyline = new PolylineClass();
            foreach (LineString pLine in LinearComponentExtracter.GetLines(pGeometry).Cast<LineString>())
                pPolyline.m_Parts.Add(ToPoints(pLine));
            return pPolyline;
        }

        private static List<IPoint> ToPoints(LineString pLine)
        {
            return pLine.Coordinates.Select(c => (IPoint)new PointClass { X = c.X, Y = c.Y }).ToList();
        }

        public IGeometry Buffer(double distance)
        {
            return FromNts(ToNts().Buffer(distance), esriGeometryDimension.esriGeometry2Dimension);
        }

        public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            // A 0-dimension request still gives a polyline here, so point results are lost,
            // whereas ArcObjects returns a multipoint.
            return FromNts(ToNts().Intersection(ToNts(other)), resultDimension);
        }

        public IGeometry Difference(IGeometry other)
        {
            esriGeometryDimension dimension = this is IPolygon ? esriGeometryDimension.esriGeometry2Dimension : esriGeometryDimension.esriGeometry1Dimension;
            NtsGeometry pOther = ToNts(other);
            // Lines that differ only by rounding are one line: the other line is grown by a tolerance.
            if (pOther.Dimension == Dimension.Curve) pOther = pOther.Buffer(1e-9 * (pOther.EnvelopeInternal.Width + pOther.EnvelopeInternal.Height));
            return FromNts(ToNts().Difference(pOther), dimension);
        }
    }

    public class PointClass : GeometryBase, IPoint
    {
        /// <summary>
        /// A new point here sits at 0, 0 and is never empty, while a new ArcObjects point is empty
        /// with NaN coordinates.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; } = double.NaN;
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }
        public override IEnvelope Envelope { get { return new EnvelopeClass(X, Y, X, Y); } }
        internal override NtsGeometry ToNts() { return m_Factory.CreatePoint(new Coordinate(X, Y)); }
    }

    public class EnvelopeClass : GeometryBase, IEnvelope
    {
        /// <summary>
        /// A new envelope here has all coordinates 0, so IsEmpty is false, while a new ArcObjects
        /// envelope is empty; the same holds for the envelope of a multipart with no points.
        /// </summary>
        public EnvelopeClass() { }
        internal EnvelopeClass(double dXMin, double dYMin, double dXMax, double dYMax) { PutCoords(dXMin, dYMin, dXMax, dYMax); }

        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        /// <summary>An envelope with no coordinates, as a click without a drag gives.</summary>
        public bool IsEmpty { get { return double.IsNaN(XMin); } }

        /// <summary>Setting the width keeps the centre.</summary>
        public double Width
        {
            get { return XMax - XMin; }
            set { double dCenter = (XMin + XMax) / 2; XMin = dCenter - value / 2; XMax = dCenter + value / 2; }
        }

        /// <summary>Setting the height keeps the centre.</summary>
        public double Height
        {
            get { return YMax - YMin; }
            set { double dCenter = (YMin + YMax) / 2; YMin = dCenter - value / 2; YMax = dCenter + value / 2; }
        }

        public void PutCoords(double dXMin, double dYMin, double dXMax, double dYMax)
        {
            XMin = Math.Min(dXMin, dXMax); XMax = Math.Max(dXMin, dXMax);
            YMin = Math.Min(dYMin, dYMax); YMax = Math.Max(dYMin, dYMax);
        }

        /// <summary>
        /// With asRatio false each side moves out by dx or dy in map units, so a 50 by 20 box grown
        /// by 10, 10 becomes 70 by 40; with asRatio true the width and height are multiplied by dx
        /// and dy about the centre.
        /// </summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            if (asRatio) { Width = Width * dx; Height = Height * dy; return; }
            XMin -= dx; XMax += dx; YMin -= dy; YMax += dy;
        }

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }
        public override IEnvelope Envelope { get { return new EnvelopeClass(XMin, YMin, XMax, YMax); } }
        internal override NtsGeometry ToNts() { return m_Factory.ToGeometry(new Envelope(XMin, XMax, YMin, YMax)); }
    }

    public class LineClass : GeometryBase, ILine
    {
        public IPoint FromPoint { get; private set; }
        public IPoint ToPoint { get; private set; }

        public void PutCoords(IPoint pFrom, IPoint pTo) { FromPoint = pFrom; ToPoint = pTo; }

        /// <summary>Angle of the line from the x axis, counter-clockwise, in radians.</summary>
        public double Angle { get { return Math.Atan2(ToPoint.Y - FromPoint.Y, ToPoint.X - FromPoint.X); } }
        public double Length { get { return Math.Sqrt(Math.Pow(ToPoint.X - FromPoint.X, 2) + Math.Pow(ToPoint.Y - FromPoint.Y, 2)); } }
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryLine; } }
        public override IEnvelope Envelope { get { return new EnvelopeClass(FromPoint.X, FromPoint.Y, ToPoint.X, ToPoint.Y); } }
        internal override NtsGeometry ToNts() { return m_Factory.CreateLineString(new[] { new Coordinate(FromPoint.X, FromPoint.Y), new Coordinate(ToPoint.X, ToPoint.Y) }); }
    }

    /// <summary>
    /// Polylines and polygons: parts of points; the point and segment collections run through all
    /// parts.
    /// </summary>
    public abstract class MultipartClass : GeometryBase, IPointCollection, ISegmentCollection
    {
        internal readonly List<List<IPoint>> m_Parts = new List<List<IPoint>>();

        private IEnumerable<ISegment> Segments
        {
            get
            {
                foreach (List<IPoint> pPart in m_Parts)
                    for (int i = 1; i < pPart.Count; i++)
                    {
                        LineClass pLine = new LineClass();
                        pLine.PutCoords(pPart[i - 1], pPart[i]);
                        yield return pLine;
                    }
            }
        }

        public int PointCount { get { return m_Parts.Sum(p => p.Count); } }
        /// <summary>
        /// Returns the stored point itself, so changing it changes this geometry, while ArcObjects
        /// get_Point hands back a copy.
        /// </summary>
        public IPoint get_Point(int i) { return m_Parts.SelectMany(p => p).ElementAt(i); }

        /// <summary>Adds the point to the end of the last part.</summary>
        public void AddPoint(IPoint pPoint, ref object before, ref object after)
        {
            // The before and after arguments are ignored and the point always goes at the end,
            // while ArcObjects inserts relative to them when they are given.
            if (m_Parts.Count == 0) m_Parts.Add(new List<IPoint>());
            m_Parts[m_Parts.Count - 1].Add(pPoint);
        }

        public int SegmentCount { get { return Segments.Count(); } }
        public ISegment get_Segment(int i) { return Segments.ElementAt(i); }

        /// <summary>Continues the last part when the segment starts at its end, else starts a part.</summary>
        public void AddSegment(ISegment pSegment, ref object before, ref object after)
        {
            List<IPoint> pLast = m_Parts.LastOrDefault();
            if (pLast == null || pLast[pLast.Count - 1].X != pSegment.FromPoint.X || pLast[pLast.Count - 1].Y != pSegment.FromPoint.Y)
                m_Parts.Add(pLast = new List<IPoint> { pSegment.FromPoint });
            pLast.Add(pSegment.ToPoint);
        }

        public double Length { get { return Segments.Sum(s => s.Length); } }

        public override IEnvelope Envelope
        {
            get
            {
                List<IPoint> pPoints = m_Parts.SelectMany(p => p).ToList();
                if (pPoints.Count == 0) return new EnvelopeClass();
                return new EnvelopeClass(pPoints.Min(p => p.X), pPoints.Min(p => p.Y), pPoints.Max(p => p.X), pPoints.Max(p => p.Y));
            }
        }

        internal override IGeometry Copy()
        {
            MultipartClass pCopy = (MultipartClass)Activator.CreateInstance(GetType());
            foreach (List<IPoint> pPart in m_Parts)
                pCopy.m_Parts.Add(pPart.Select(p => (IPoint)((PointClass)p).Copy()).ToList());
            return pCopy;
        }

        internal Coordinate[] Coordinates(List<IPoint> pPart)
        {
            return pPart.Select(p => new Coordinate(p.X, p.Y)).ToArray();
        }
    }

    public class PolylineClass : MultipartClass, IPolyline
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }

        internal override NtsGeometry ToNts()
        {
            return m_Factory.CreateMultiLineString(m_Parts.Select(p => m_Factory.CreateLineString(Coordinates(p))).ToArray());
        }
    }

    public class PolygonClass : MultipartClass, IPolygon
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolygon; } }

        /// <summary>Ends each ring on its first point.</summary>
        public void Close()
        {
            foreach (List<IPoint> pRing in m_Parts)
                if (pRing[0].X != pRing[pRing.Count - 1].X || pRing[0].Y != pRing[pRing.Count - 1].Y)
                    pRing.Add(new PointClass { X = pRing[0].X, Y = pRing[0].Y, Z = pRing[0].Z });
        }

        /// <summary>Rings inside another ring are holes of it: the symmetric difference of the rings.</summary>
        internal override NtsGeometry ToNts()
        {
            if (m_Parts.Count == 0) return m_Factory.CreatePolygon();
            return m_Parts.Select(p => (NtsGeometry)m_Factory.CreatePolygon(Coordinates(p))).Aggregate((a, b) => a.SymmetricDifference(b));
        }
    }

    public class Vector3DClass : IVector3D
    {
        public double XComponent { get; set; }
        public double YComponent { get; set; }
        public double ZComponent { get; set; }

        /// <summary>Clockwise from north, in radians, from 0 to 2π.</summary>
        public double Azimuth
        {
            get
            {
                double dAzimuth = Math.Atan2(XComponent, YComponent);
                return dAzimuth < 0 ? dAzimuth + 2 * Math.PI : dAzimuth;
            }
        }
    }
}
