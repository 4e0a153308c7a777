// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto), which can't be had here: the map (one object that
// is IMap, IActiveView and IGraphicsContainer) with its layers, selection, graphics, extent and
// extent stack; feature layers with a simple renderer; marker elements.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.MapControl;

namespace ESRI.ArcGIS.Carto
{
    [Flags]
    public enum esriViewDrawPhase { esriViewNone = 0, esriViewBackground = 1, esriViewGeography = 2, esriViewGeoSelection = 4, esriViewGraphics = 8, esriViewGraphicSelection = 16, esriViewLabels = 32, esriViewForeground = 64 }

    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        IFeatureCursor Search(IQueryFilter queryFilter, bool recycling);
    }

    public interface IFeatureRenderer { }
    public interface ISimpleRenderer : IFeatureRenderer { ISymbol Symbol { get; set; } }
    public interface IUniqueValueRenderer : IFeatureRenderer { ISymbol DefaultSymbol { get; set; } }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
    }

    public class SimpleRendererClass : ISimpleRenderer
    {
        public ISymbol Symbol { get; set; }
    }

    /// <summary>A layer over a feature class, drawn with a simple renderer whose symbol fits the shape type.</summary>
    public class FeatureLayerClass : IGeoFeatureLayer
    {
        private IFeatureClass m_FeatureClass;
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public IFeatureRenderer Renderer { get; set; }

        public IFeatureClass FeatureClass
        {
            get { return m_FeatureClass; }
            set
            {
                m_FeatureClass = value;
                IRgbColor pColor = new RgbColorClass { Red = 0, Green = 90, Blue = 200 };
                ISymbol pSymbol;
                if (value.ShapeType == esriGeometryType.esriGeometryPoint) pSymbol = new SimpleMarkerSymbolClass { Color = pColor };
                else if (value.ShapeType == esriGeometryType.esriGeometryPolyline) pSymbol = new SimpleLineSymbolClass { Color = pColor };
                else pSymbol = new SimpleFillSymbolClass { Color = new RgbColorClass { Red = 190, Green = 220, Blue = 190 }, Outline = new SimpleLineSymbolClass { Color = pColor } };
                Renderer = new SimpleRendererClass { Symbol = pSymbol };
            }
        }

        public IFeatureCursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return m_FeatureClass.Search(queryFilter, recycling);
        }
    }

    public interface IElement
    {
        IGeometry Geometry { get; set; }
        void QueryBounds(IScreenDisplay display, IEnvelope bounds);
    }

    public interface IElementProperties { string Name { get; set; } }
    public interface IMarkerElement { IMarkerSymbol Symbol { get; set; } }

    public class MarkerElementClass : IElement, IElementProperties, IMarkerElement
    {
        public IGeometry Geometry { get; set; }
        public string Name { get; set; }
        public IMarkerSymbol Symbol { get; set; } = new SimpleMarkerSymbolClass();

        /// <summary>
        /// This stub returns only the geometry's envelope and ignores both the display and the
        /// symbol's size, unlike ArcGIS, where the bounds include the area the symbol covers on the
        /// display.
        /// </summary>
        public void QueryBounds(IScreenDisplay display, IEnvelope bounds)
        {
            IEnvelope pEnvelope = Geometry.Envelope;
            bounds.PutCoords(pEnvelope.XMin, pEnvelope.YMin, pEnvelope.XMax, pEnvelope.YMax);
        }
    }

    public interface IExtentStack
    {
        bool CanUndo();
        bool CanRedo();
        void Undo();
        void Redo();
    }

    public interface IGraphicsContainer
    {
        void Reset();
        IElement Next();
        void AddElement(IElement element, int zorder);
        void DeleteElement(IElement element);
    }

    public interface IActiveView
    {
        IEnvelope Extent { get; set; }
        IExtentStack ExtentStack { get; }
        IScreenDisplay ScreenDisplay { get; }
        IGraphicsContainer GraphicsContainer { get; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
    }

    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int index);
        void AddLayer(ILayer layer);
        int SelectionCount { get; }
        void ClearSelection();
        void SelectFeature(ILayer layer, IFeature feature);
    }

    public class MapClass : IMap, IActiveView, IGraphicsContainer, IExtentStack
    {
        internal AxMapControl m_Control;
        internal IEnvelope m_Extent = new EnvelopeClass { XMax = 1, YMax = 1 };
        private readonly List<ILayer> m_Layers = new List<ILayer>();
        private readonly List<IEnvelope> m_Steps = new List<IEnvelope>();
        private int m_nStep = -1;
        private List<IElement> m_Walk = new List<IElement>();
        private int m_nWalk;

        public MapClass() { ScreenDisplay = new ScreenDisplayClass(this); }

        #region IMap
        public int LayerCount { get { return m_Layers.Count; } }
        public ILayer get_Layer(int index) { return m_Layers[index]; }
        public void AddLayer(ILayer layer) { m_Layers.Add(layer); }

        /// <summary>The selected features, each with its layer.</summary>
        public List<KeyValuePair<ILayer, IFeature>> Selection { get; } = new List<KeyValuePair<ILayer, IFeature>>();
        public int SelectionCount { get { return Selection.Count; } }
        public void ClearSelection() { Selection.Clear(); }
        public void SelectFeature(ILayer layer, IFeature feature) { Selection.Add(new KeyValuePair<ILayer, IFeature>(layer, feature)); }
        #endregion

        #region IActiveView
        /// <summary>
        /// A copy of the current view. Each new view (one with an area that differs from the
        /// current one) is a step of the extent stack and drops the steps ahead of the current one.
        /// </summary>
        public IEnvelope Extent
        {
            get { return m_Extent.Envelope; }
            set
            {
                if (!(value.Width > 0 && value.Height > 0) || SameView(value, m_Extent)) return;
                m_Steps.RemoveRange(m_nStep + 1, m_Steps.Count - m_nStep - 1);
                m_Steps.Add(value.Envelope);
                m_nStep = m_Steps.Count - 1;
                ShowStep();
            }
        }

        private static bool SameView(IEnvelope a, IEnvelope b)
        {
            double dTolerance = 1e-9 * Math.Max(a.Width, a.Height);
            return Math.Abs(a.XMin - b.XMin) < dTolerance && Math.Abs(a.XMax - b.XMax) < dTolerance
                && Math.Abs(a.YMin - b.YMin) < dTolerance && Math.Abs(a.YMax - b.YMax) < dTolerance;
        }

        private void ShowStep()
        {
            m_Extent = m_Steps[m_nStep].Envelope;
            Refresh();
        }

        public IExtentStack ExtentStack { get { return this; } }
        public IScreenDisplay ScreenDisplay { get; private set; }
        public IGraphicsContainer GraphicsContainer { get { return this; } }

        /// <summary>Repaints the map control, which wipes what tools drew on the screen display.</summary>
        public void Refresh()
        {
            ((ScreenDisplayClass)ScreenDisplay).Drawings.Clear();
            ((ScreenDisplayClass)ScreenDisplay).Invalidate();
        }

        /// <summary>
        /// This stub ignores the phase, data and envelope and redraws everything, unlike ArcGIS,
        /// which redraws only the given phase within the given area.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope) { Refresh(); }
        #endregion

        #region IExtentStack
        public bool CanUndo() { return m_nStep > 0; }
        public bool CanRedo() { return m_nStep < m_Steps.Count - 1; }
        public void Undo() { m_nStep--; ShowStep(); }
        public void Redo() { m_nStep++; ShowStep(); }
        #endregion

        #region IGraphicsContainer
        public List<IElement> Elements { get; } = new List<IElement>();

        /// <summary>Starts a walk over the elements as they are now, so deleting during the walk is safe.</summary>
        public void Reset() { m_Walk = Elements.ToList(); m_nWalk = 0; }
        public IElement Next() { return m_nWalk < m_Walk.Count ? m_Walk[m_nWalk++] : null; }
        public void AddElement(IElement element, int zorder) { Elements.Add(element); }
        public void DeleteElement(IElement element) { Elements.Remove(element); }
        #endregion
    }
}
