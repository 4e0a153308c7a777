// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display), which can't be had here: colours, symbols, the
// rubber band, and the screen display on which tools draw over the map control. Drawing with an
// XOR pen (ROP2) toggles: the same text or line drawn again is removed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public enum esriRasterOpCode { esriROPXOrPen = 7, esriROPNotXOrPen = 10, esriROPCopyPen = 13 }
    public enum esriTextHorizontalAlignment { esriTHALeft = 0, esriTHACenter = 1, esriTHARight = 2 }
    public enum esriTextVerticalAlignment { esriTVATop = 0, esriTVACenter = 1, esriTVABaseline = 2, esriTVABottom = 3 }
    public enum esriScreenCache { esriNoScreenCache = -1 }
    public enum esriSimpleMarkerStyle { esriSMSCircle = 0, esriSMSSquare = 1, esriSMSCross = 2, esriSMSX = 3, esriSMSDiamond = 4 }

    public interface IColor
    {
        /// <summary>Red in the low byte, then green, then blue.</summary>
        int RGB { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public int RGB
        {
            get { return Red | Green << 8 | Blue << 16; }
            set { Red = value & 0xFF; Green = value >> 8 & 0xFF; Blue = value >> 16 & 0xFF; }
        }
    }

    public interface ISymbol
    {
        esriRasterOpCode ROP2 { get; set; }
        void QueryBoundary(int hDC, IDisplayTransformation displayTransform, IGeometry geometry, IPolygon boundary);
    }

    public interface ILineSymbol { double Width { get; set; } IColor Color { get; set; } }
    public interface IFillSymbol { IColor Color { get; set; } ILineSymbol Outline { get; set; } }
    public interface ISimpleFillSymbol : IFillSymbol { }
    public interface IMarkerSymbol { IColor Color { get; set; } double Size { get; set; } }
    public interface ISimpleMarkerSymbol : IMarkerSymbol { esriSimpleMarkerStyle Style { get; set; } }

    public interface ITextSymbol
    {
        esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        esriTextVerticalAlignment VerticalAlignment { get; set; }
        double Size { get; set; }
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
        double Angle { get; set; }
        string Text { get; set; }
    }

    public interface IFormattedTextSymbol : ITextSymbol
    {
        IFillSymbol FillSymbol { get; set; }
        bool RightToLeft { get; set; }
    }

    /// <summary>What the symbols share: the raster operation, and an empty boundary.</summary>
    public abstract class SymbolBase : ISymbol
    {
        public esriRasterOpCode ROP2 { get; set; } = esriRasterOpCode.esriROPCopyPen;
        /// <summary>
        /// This stub leaves the boundary untouched for every symbol except text, unlike ArcGIS,
        /// where QueryBoundary fills the polygon with the outline the symbol draws for the
        /// geometry.
        /// </summary>
        public virtual void QueryBoundary(int hDC, IDisplayTransformation displayTransform, IGeometry geometry, IPolygon boundary) { }
    }

    public class SimpleLineSymbolClass : SymbolBase, ILineSymbol
    {
        public double Width { get; set; } = 1;
        public IColor Color { get; set; } = new RgbColorClass();
    }

    public class SimpleFillSymbolClass : SymbolBase, ISimpleFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass { RGB = 0xC0C0C0 };
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
    }

    public class SimpleMarkerSymbolClass : SymbolBase, ISimpleMarkerSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public esriSimpleMarkerStyle Style { get; set; }
    }

    public class TextSymbolClass : SymbolBase, IFormattedTextSymbol
    {
        public esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        public esriTextVerticalAlignment VerticalAlignment { get; set; }
        public double Size { get; set; } = 8;
        public IColor Color { get; set; } = new RgbColorClass();
        public stdole.IFontDisp Font { get; set; } = new FontDisp { Name = "Arial" };
        public double Angle { get; set; }
        public string Text { get; set; } = "";
        public IFillSymbol FillSymbol { get; set; }
        public bool RightToLeft { get; set; }

        internal Font CreateFont()
        {
            return new Font(Font.Name, (float)Size, GraphicsUnit.Point);
        }

        /// <summary>
        /// The text's box, centred on the anchor and turned by Angle, in map units: the text is
        /// measured in pixels at its font and size, and the corners mapped through the display.
        /// </summary>
        public override void QueryBoundary(int hDC, IDisplayTransformation displayTransform, IGeometry geometry, IPolygon boundary)
        {
            // This stub ignores the given hDC and measures the text on a 1 × 1 bitmap, unlike
            // ArcGIS, which measures with the device context passed in.
            DisplayTransformationClass pTransform = (DisplayTransformationClass)displayTransform;
            IPoint pAnchor = (IPoint)geometry;
            SizeF size;
            using (Bitmap pBitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(pBitmap))
            using (Font pFont = CreateFont())
                size = g.MeasureString(Text, pFont);
            PointF pCenter = pTransform.FromMapPoint(pAnchor.X, pAnchor.Y);
            double dAngle = -Angle * Math.PI / 180;
            object missing = Type.Missing;
            foreach (int[] corner in new[] { new[] { -1, -1 }, new[] { 1, -1 }, new[] { 1, 1 }, new[] { -1, 1 } })
            {
                double dx = corner[0] * size.Width / 2, dy = corner[1] * size.Height / 2;
                ((IPointCollection)boundary).AddPoint(pTransform.ToMapPoint(pCenter.X + dx * Math.Cos(dAngle) - dy * Math.Sin(dAngle),
                    pCenter.Y + dx * Math.Sin(dAngle) + dy * Math.Cos(dAngle)), ref missing, ref missing);
            }
            boundary.Close();
        }

        private class FontDisp : stdole.IFontDisp
        {
            public string Name { get; set; }
            public decimal Size { get; set; }
            public bool Bold { get; set; }
            public bool Italic { get; set; }
            public bool Underline { get; set; }
            public bool Strikethrough { get; set; }
            public short Weight { get; set; }
            public short Charset { get; set; }
        }
    }

    public interface IDisplayTransformation
    {
        IPoint ToMapPoint(int x, int y);
    }

    /// <summary>Maps the map control's pixels onto the map's current extent.</summary>
    public class DisplayTransformationClass : IDisplayTransformation
    {
        private readonly MapClass m_Map;
        internal DisplayTransformationClass(MapClass pMap) { m_Map = pMap; }

        private Size DeviceSize
        {
            get { return m_Map.m_Control == null ? new Size(1, 1) : m_Map.m_Control.ClientSize; }
        }

        public IPoint ToMapPoint(int x, int y) { return ToMapPoint((double)x, y); }

        internal IPoint ToMapPoint(double x, double y)
        {
            IEnvelope pExtent = m_Map.m_Extent;
            return new PointClass { X = pExtent.XMin + x * pExtent.Width / DeviceSize.Width, Y = pExtent.YMax - y * pExtent.Height / DeviceSize.Height };
        }

        internal PointF FromMapPoint(double x, double y)
        {
            IEnvelope pExtent = m_Map.m_Extent;
            return new PointF((float)((x - pExtent.XMin) * DeviceSize.Width / pExtent.Width), (float)((pExtent.YMax - y) * DeviceSize.Height / pExtent.Height));
        }
    }

    public interface IScreenDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
        int hDC { get; }
        void TrackPan();
        void StartDrawing(int hDC, short cacheID);
        void FinishDrawing();
        void SetSymbol(ISymbol sym);
        void DrawText(IGeometry geometry, string text);
        void DrawPolyline(IGeometry polyline);
    }

    /// <summary>Something a tool drew on the screen display: a text at a point, or a line.</summary>
    public class ScreenDrawing
    {
        public ISymbol Symbol { get; internal set; }
        public IGeometry Geometry { get; internal set; }
        public string Text { get; internal set; }
        internal double[] Key;
    }

    public class ScreenDisplayClass : IScreenDisplay
    {
        private readonly MapClass m_Map;
        private ISymbol m_Symbol;
        internal ScreenDisplayClass(MapClass pMap)
        {
            m_Map = pMap;
            DisplayTransformation = new DisplayTransformationClass(pMap);
        }

        public IDisplayTransformation DisplayTransformation { get; private set; }
        /// <summary>
        /// This stub always returns 0, unlike ArcGIS, which returns the handle of the display's
        /// device context.
        /// </summary>
        public int hDC { get { return 0; } }

        /// <summary>What tools drew since the last refresh, in drawing order.</summary>
        public List<ScreenDrawing> Drawings { get; } = new List<ScreenDrawing>();

        /// <summary>Holds until the mouse button is released, then moves the view by the drag.</summary>
        public void TrackPan()
        {
            Point[] drag = m_Map.m_Control.TrackMouse(true);
            IPoint pFrom = DisplayTransformation.ToMapPoint(drag[0].X, drag[0].Y);
            IPoint pTo = DisplayTransformation.ToMapPoint(drag[1].X, drag[1].Y);
            IEnvelope pExtent = m_Map.Extent;
            pExtent.PutCoords(pExtent.XMin + pFrom.X - pTo.X, pExtent.YMin + pFrom.Y - pTo.Y, pExtent.XMax + pFrom.X - pTo.X, pExtent.YMax + pFrom.Y - pTo.Y);
            m_Map.Extent = pExtent;
        }

        /// <summary>The dragged box in map units; a click without a drag gives an empty envelope.</summary>
        internal IEnvelope TrackBox()
        {
            Point[] drag = m_Map.m_Control.TrackMouse(false);
            IPoint pFrom = DisplayTransformation.ToMapPoint(drag[0].X, drag[0].Y);
            IPoint pTo = DisplayTransformation.ToMapPoint(drag[1].X, drag[1].Y);
            IEnvelope pEnvelope = new EnvelopeClass();
            if (drag[0] == drag[1]) pEnvelope.PutCoords(double.NaN, double.NaN, double.NaN, double.NaN);
            else pEnvelope.PutCoords(pFrom.X, pFrom.Y, pTo.X, pTo.Y);
            return pEnvelope;
        }

        /// <summary>
        /// This stub does nothing here, unlike ArcGIS, where drawing calls are valid only between
        /// StartDrawing and FinishDrawing.
        /// </summary>
        public void StartDrawing(int hDC, short cacheID) { }
        public void FinishDrawing() { Invalidate(); }
        public void SetSymbol(ISymbol sym) { m_Symbol = sym; }
        public void DrawText(IGeometry geometry, string text) { Draw(geometry, text); }
        public void DrawPolyline(IGeometry polyline) { Draw(polyline, null); }

        private void Draw(IGeometry pGeometry, string strText)
        {
            ScreenDrawing pDrawing = new ScreenDrawing { Symbol = m_Symbol, Geometry = ((GeometryBase)pGeometry).Copy(), Text = strText };
            IPointCollection pPoints = pGeometry as IPointCollection;
            pDrawing.Key = pPoints == null ? new[] { ((IPoint)pGeometry).X, ((IPoint)pGeometry).Y }
                : Enumerable.Range(0, pPoints.PointCount).SelectMany(i => new[] { pPoints.get_Point(i).X, pPoints.get_Point(i).Y }).ToArray();
            if (m_Symbol.ROP2 != esriRasterOpCode.esriROPCopyPen)
            {
                ScreenDrawing pSame = Drawings.Find(d => d.Symbol == m_Symbol && d.Text == strText && d.Key.SequenceEqual(pDrawing.Key));
                if (pSame != null) { Drawings.Remove(pSame); Invalidate(); return; }
            }
            Drawings.Add(pDrawing);
            Invalidate();
        }

        internal void Invalidate()
        {
            if (m_Map.m_Control != null) m_Map.m_Control.Invalidate();
        }
    }

    public interface IRubberBand
    {
        IGeometry TrackNew(IScreenDisplay screenDisplay, ISymbol symbol);
    }

    public class RubberEnvelopeClass : IRubberBand
    {
        /// <summary>Holds until the mouse button is released; gives the dragged box in map units.</summary>
        public IGeometry TrackNew(IScreenDisplay screenDisplay, ISymbol symbol)
        {
            return ((ScreenDisplayClass)screenDisplay).TrackBox();
        }
    }
}
