/*
 * Lists the vertices of map features and lets the user mark, zoom to and report them. A caller
 * fills the tree exposed by AllFeatureTreeView with layer nodes whose Tag holds an IFeatureLayer
 * and child nodes whose Tag holds an int index into the array passed through ArrayFeatures.
 * Selecting a node selects that feature on the map, stores it in m_pFeature and rebuilds the
 * vertex list. Selecting a list row then draws a marker on that vertex, and the toolbar zooms to
 * or reports the stored feature. Closing clears the map selection and the marker and only hides
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.CommonUI.SimpleReport;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    /// <summary>
    /// summary:标绘的属性信息
    /// </summary>
    public partial class frmSketchProp : Form
    {
        #region 成员变量

        /// <summary>
        /// Map shared with the caller; every drawing step casts it to IActiveView, so the map
        /// object must also implement that interface.
        /// </summary>
        private IMap m_pMap;
        /// <summary>
        /// Features indexed by the int Tag of each child tree node. It must be set before any node
        /// is selected, or get_Element throws on null and the handler's catch leaves the list
        /// unchanged.
        /// </summary>
        private IArray m_ArrayFeatures;
        /// <summary>
        /// Feature of the last selected tree node, read by ZoomToFeature and by the vertex list's
        /// selection handler. It stays null until a node is selected, and until then both of those
        /// do nothing.
        /// </summary>
        private IFeature m_pFeature;

        #endregion

        #region 常量

        /// <summary>
        /// Three decimals, so 12.34567 shows as "12.346".
        /// </summary>
        private const string CFloatFormat = "0.000";//浮点数格式

        #endregion

        #region 初始化

        public frmSketchProp(IMap pMap)
        {
            InitializeComponent();
            m_pMap = pMap;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Exposes the tree so the caller can fill it; the handlers expect layer nodes tagged with
        /// an IFeatureLayer and child nodes tagged with an int index into ArrayFeatures.
        /// </summary>
        internal TreeView AllFeatureTreeView
        {
            get { return this.tvwAllFeature; }
        }

        /// <summary>
        /// Write-only; the order of this array must match the indexes stored in the child nodes'
        /// tags.
        /// </summary>
        internal IArray ArrayFeatures
        {
            set { m_ArrayFeatures = value; }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// summary:属性显示在ListView
        /// </summary>
        /// <param name="pFeature"></param>
        private void AddFeaturePropertyToListView(IFeature pFeature)
        {
            try
            {
                // A null feature returns before the clear, so the rows of the previous feature
                // stay shown.
                if (pFeature == null) return;
                // Geometry types other than point, polyline and polygon leave the list empty after
                // this clear.
                lvwProperty.Items.Clear();

                IGeometry pGeo = pFeature.Shape;
                if (pGeo.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    IPoint pPoint = (IPoint)pGeo;
                    // A point gets one row with only its index and coordinates and no Tag; the
                    // selection handler converts the null Tag to 0 and draws the point itself, so
                    // the index is not used.
                    ListViewItem pItemNew = lvwProperty.Items.Add(Convert.ToString(0));
                    pItemNew.SubItems.Add(pPoint.X.ToString(CFloatFormat));
                    pItemNew.SubItems.Add(pPoint.Y.ToString(CFloatFormat));
                    pItemNew.SubItems.Add(pPoint.Z.ToString(CFloatFormat));

                }
                else if (pGeo.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    // Polylines and polygons are both read as point collections and produce
                    // identical rows, one per vertex.
                    IPointCollection pPointCol = (IPointCollection)pGeo;

                    for (int i = 0; i < pPointCol.PointCount; i++)
                    {
                        IPoint pPoint = pPointCol.get_Point(i);
                        ListViewItem pItemNew = lvwProperty.Items.Add(i.ToString());
                        pItemNew.SubItems.Add(pPoint.X.ToString(CFloatFormat));
                        pItemNew.SubItems.Add(pPoint.Y.ToString(CFloatFormat));
                        pItemNew.SubItems.Add(pPoint.Z.ToString(CFloatFormat));

                        // Distance and azimuth describe the segment from the previous vertex, so
                        // vertex 0 gets two blank cells to keep later columns aligned.
                        if (i > 0)
                        {
                            IPoint pOldPoint = pPointCol.get_Point(i - 1);
                            pItemNew.SubItems.Add(GetDistance(pOldPoint, pPoint).ToString(CFloatFormat));
                            pItemNew.SubItems.Add(GetAzimuth(pOldPoint, pPoint).ToString(CFloatFormat));
                        }
                        else
                        {
                            pItemNew.SubItems.Add("");
                            pItemNew.SubItems.Add("");
                        }

                        // The selection handler reads this index back to fetch the same vertex
                        // from the point collection.
                        pItemNew.Tag = i;    // 点序号
                    }
                }
                else if (pGeo.GeometryType == esriGeometryType.esriGeometryPolygon)
                {
                    IPointCollection pPointCol = (IPointCollection)pGeo;

                    for (int i = 0; i < pPointCol.PointCount; i++)
                    {
                        IPoint pPoint = pPointCol.get_Point(i);
                        ListViewItem pItemNew = lvwProperty.Items.Add(i.ToString());
                        pItemNew.SubItems.Add(pPoint.X.ToString(CFloatFormat));
                        pItemNew.SubItems.Add(pPoint.Y.ToString(CFloatFormat));
                        pItemNew.SubItems.Add(pPoint.Z.ToString(CFloatFormat));

                        if (i > 0)
                        {
                            IPoint pOldPoint = pPointCol.get_Point(i - 1);
                            pItemNew.SubItems.Add(GetDistance(pOldPoint, pPoint).ToString(CFloatFormat));
                            pItemNew.SubItems.Add(GetAzimuth(pOldPoint, pPoint).ToString(CFloatFormat));
                        }
                        else
                        {
                            pItemNew.SubItems.Add("");
                            pItemNew.SubItems.Add("");
                        }

                        pItemNew.Tag = i;    // 点序号
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // 距离计算
        private double GetDistance(IPoint pFromPoint, IPoint pToPoint)
        {
            try
            {
                // Planar distance from X and Y only, ignoring Z: from (0,0) to (3,4) gives
                // sqrt(9+16) = 5.
                return Math.Sqrt((pFromPoint.X - pToPoint.X) * (pFromPoint.X - pToPoint.X)
                     + (pFromPoint.Y - pToPoint.Y) * (pFromPoint.Y - pToPoint.Y));
            }
            catch
            {
                // Any exception while reading the points, such as a null point, shows 0 instead of
                // failing the row.
                return 0;
            }
        }

        // 方位角计算 
        private double GetAzimuth(IPoint pFromPoint, IPoint pToPoint)
        {
            // The azimuth is read from a vector built from the difference between the two points.
            IVector3D pVector = new Vector3DClass();
            pVector.XComponent = pToPoint.X - pFromPoint.X;
            pVector.YComponent = pToPoint.Y - pFromPoint.Y;
            // Z is set only when both points carry a Z value, so a NaN never enters the vector.
            if (!(double.IsNaN(pFromPoint.Z) || double.IsNaN(pToPoint.Z)))
                pVector.ZComponent = pToPoint.Z - pFromPoint.Z;

            // The vector's azimuth is treated as radians and converted to degrees: a value of π/2
            // gives 90.
            return pVector.Azimuth * 180 / Math.PI;

        }

        /// <summary>
        /// summary:地图上定位到指定点，绘制标记
        /// </summary>
        /// <param name="pCurPoint"></param>
        private void DrawPointOnMap(IPoint pCurPoint)
        {
            try
            {
                IActiveView pView = (IActiveView)m_pMap;
                IGraphicsContainer pGraphContainer = pView.GraphicsContainer;

                // Delete the graphic from the graphic container.
                pGraphContainer.Reset();
                // Every element named "CurPoint" is removed before a new one is added, so markers
                // from earlier selections do not pile up.
                IElement pEle = pGraphContainer.Next();
                while (pEle != null)
                {
                    IElementProperties pProp = (IElementProperties)pEle;
                    IEnvelope pEnv = new EnvelopeClass();
                    // Bounds are taken before the delete so the refresh below repaints the area
                    // the old marker covered.
                    pEle.QueryBounds(pView.ScreenDisplay, pEnv);
                    if (pProp.Name == "CurPoint")
                    {
                        pGraphContainer.DeleteElement(pEle);
                        pView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, pEnv);
                    }
                    pEle = pGraphContainer.Next();
                }

                // A null point only clears the old marker; the close handler relies on this.
                if (pCurPoint == null) return;

                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 0;
                pColor.Blue = 50;
                pColor.Green = 150;

                ISimpleMarkerSymbol pMarkerSym = new SimpleMarkerSymbolClass();
                pMarkerSym.Color = pColor;
                pMarkerSym.Size = 8;
                pMarkerSym.Style = esriSimpleMarkerStyle.esriSMSDiamond;

                // Create a new Element and set it's geometry from the given point
                IElement pNewPointEle = new MarkerElementClass();
                pNewPointEle.Geometry = pCurPoint;
                IMarkerElement pMarkerEle = (IMarkerElement)pNewPointEle;
                pMarkerEle.Symbol = pMarkerSym;
                IElementProperties pProp1 = (IElementProperties)pNewPointEle;
                // The removal loop above matches this name on the next call.
                pProp1.Name = "CurPoint";

                // Add the Element to the graphics container
                pGraphContainer.AddElement(pNewPointEle, 0);

                // Refresh the graphic     
                IEnvelope pEnv2 = new EnvelopeClass();
                // Only the marker's own screen area is repainted, not the whole view.
                pNewPointEle.QueryBounds(pView.ScreenDisplay, pEnv2);
                pView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, pEnv2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// summary:地图上定位显示图元
        /// </summary>
        private void ZoomToFeature()
        {
            try
            {
                if (m_pFeature == null) return;

                // 定位在图元上
                IEnvelope pEnv = null;

                // A point's envelope has no size, so the point is buffered by 100 map units and
                // the buffer's envelope, 200 units across, becomes the extent.
                if (m_pFeature.Shape is IPoint)
                {
                    // ShapeCopy gives the buffer a copy rather than the feature's stored shape.
                    IPoint pPoint = (IPoint)m_pFeature.ShapeCopy;
                    ITopologicalOperator pTopo = (ITopologicalOperator)pPoint;
                    //从Point对象创建缓冲区polygon对象
                    IPolygon pPolygon = (IPolygon)pTopo.Buffer(100);
                    pEnv = pPolygon.Envelope;
                }
                else
                {
                    IGeometry pGeo = m_pFeature.Shape;
                    // Lines and polygons use their envelope widened by 100 map units in X and Y,
                    // so the feature does not sit against the view's edge.
                    pEnv = pGeo.Envelope;

                    // Make the Envelop bigger
                    pEnv.Expand(100, 100, false);
                }

                IActiveView pView = m_pMap as IActiveView;
                pView.Extent = pEnv;
                // A full refresh redraws the map at the new extent.
                pView.Refresh();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// summary:选中点列表，地图上定位高亮显示该点
        /// </summary>
        private void lvwProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lvwProperty.SelectedItems == null) return;
                // The event also fires when a row is deselected and nothing is selected; nothing
                // is drawn then.
                if (lvwProperty.SelectedItems.Count == 0) return;

                ListViewItem pItem = lvwProperty.SelectedItems[0];
                // Tag holds the vertex index set when the list was filled; a point row has none,
                // and the null converts to 0.
                int index = Convert.ToInt32(pItem.Tag);

                if (m_pFeature != null)
                {
                    // 将选中点图示
                    IGeometry pGeo = m_pFeature.Shape;
                    if (pGeo.GeometryType == esriGeometryType.esriGeometryPoint)
                    {
                        IPoint pPoint = (IPoint)pGeo;
                        DrawPointOnMap(pPoint);
                    }
                    else if (pGeo.GeometryType == esriGeometryType.esriGeometryPolyline ||
                        pGeo.GeometryType == esriGeometryType.esriGeometryPolygon)
                    {
                        IPointCollection pPointCol = (IPointCollection)pGeo;
                        // An index beyond the vertex count throws and is swallowed, leaving the
                        // old marker in place.
                        IPoint pPoint = pPointCol.get_Point(index);
                        DrawPointOnMap(pPoint);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// summary:选中属性树，地图高亮显示该属性属于的图元，属性列表显示该图元的属性
        /// </summary>
        private void tvwAllFeature_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                IFeature pFeature;
                IFeatureLayer pFeatureLayer;
                // A node with children is a layer node: its first child's feature is used, and the
                // layer comes from the node's own Tag.
                if (e.Node.Nodes.Count > 0)
                {
                    pFeature = (IFeature)m_ArrayFeatures.get_Element((int)e.Node.Nodes[0].Tag);
                    pFeatureLayer = (IFeatureLayer)e.Node.Tag;
                    m_pFeature = pFeature;
                }
                else
                {
                    // A leaf holds the feature index and its parent holds the layer; a leaf
                    // without a parent throws on the next line before m_pFeature is set, and the
                    // catch ignores the selection.
                    pFeature = (IFeature)m_ArrayFeatures.get_Element((int)e.Node.Tag);
                    pFeatureLayer = (IFeatureLayer)e.Node.Parent.Tag;
                    m_pFeature = pFeature;
                }

                IActiveView pView = (IActiveView)m_pMap;

                // Clearing first leaves only the newly picked feature selected.
                m_pMap.ClearSelection();                                       //先清空选中图形
                m_pMap.SelectFeature(pFeatureLayer, pFeature);

                //刷新地图选中情况
                pView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

                // The list is rebuilt last, after the map selection has been refreshed.
                AddFeaturePropertyToListView(pFeature);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// summary:窗体关闭事件，去掉选中点标记，图形取消选择
        /// </summary>
        private void frmSketchProp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user's close is cancelled and the form hidden instead, so the same instance and its
            // tree can be shown again; closing with the owner or the application goes ahead.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            IActiveView pView = (IActiveView)m_pMap;
            // The selection phase is refreshed both before and after ClearSelection so the area of
            // the removed selection is repainted.
            pView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            m_pMap.ClearSelection();
            pView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

            // Removes the vertex marker without drawing a new one.
            DrawPointOnMap(null);
            // Hiding completes the close in place of the cancelled user close.
            this.Hide();
        }

        /// <summary>
        /// summary:定位到图元
        /// </summary>
        private void tsbZoomToFeature_Click(object sender, EventArgs e)
        {
            ZoomToFeature();
        }

        /// <summary>
        /// summary:导出属性
        /// </summary>
        private void tsbExportProp_Click(object sender, EventArgs e)
        {
            try
            {
                // 获取选中的标题
                if (tvwAllFeature.SelectedNode == null) return;
                // Only a child node names a single feature, so with no selection or a layer node
                // selected, nothing is exported.
                if (tvwAllFeature.SelectedNode.Parent == null) return;

                TreeNode pNode = tvwAllFeature.SelectedNode;
                // The title joins layer and feature text: "Roads" and "12" give "Roads-12".
                string strTitle = pNode.Parent.Text + "-" + pNode.Text;

                // The report takes the list as it stands, which AfterSelect last rebuilt for the
                // selected node.
                SimpleReport.PreviewReport(lvwProperty, strTitle);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// summary:导出图元
        /// </summary>
        private void tsbExportFeat_Click(object sender, EventArgs e)
        {
            try
            {
                // 获取选中的标题
                if (tvwAllFeature.SelectedNode == null) return;
                if (tvwAllFeature.SelectedNode.Parent == null) return;

                TreeNode pNode = tvwAllFeature.SelectedNode;
                string strTitle = pNode.Parent.Text + "-" + pNode.Text;

                // The cast to IGeoFeatureLayer below throws for other layer types, and the catch
                // then skips the report.
                IFeatureLayer pLayer = (IFeatureLayer)pNode.Parent.Tag;
                // Create the Location Image (if needed).   
                Image locationImage = null;
                IFeature pFeature = (IFeature)m_ArrayFeatures.get_Element((int)pNode.Tag);
                // The image is made at the size of this form.
                locationImage = frmIdentify.CreateGeometryImage(m_pMap, (IGeoFeatureLayer)pLayer, pFeature, Size);

                // Only the title and the image are reported, with no vertex table.
                SimpleReport.PreviewReport(null, strTitle, null, null, locationImage);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// summary:导出属性和图元
        /// </summary>
        private void tsbExportFeatAndProp_Click(object sender, EventArgs e)
        {
            try
            {
                // 获取选中的标题
                if (tvwAllFeature.SelectedNode == null) return;
                if (tvwAllFeature.SelectedNode.Parent == null) return;

                TreeNode pNode = tvwAllFeature.SelectedNode;
                string strTitle = pNode.Parent.Text + "-" + pNode.Text;

                IFeatureLayer pLayer = (IFeatureLayer)pNode.Parent.Tag;
                // Create the Location Image (if needed).   
                Image locationImage = null;
                IFeature pFeature = (IFeature)m_ArrayFeatures.get_Element((int)pNode.Tag);
                locationImage = frmIdentify.CreateGeometryImage(m_pMap, (IGeoFeatureLayer)pLayer, pFeature, Size);

                // Combines the vertex table with the map image of the same feature.
                SimpleReport.PreviewReport(lvwProperty, strTitle, null, null, locationImage);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
