/*
 * Shows the features found by an identify query in a tree, lists the chosen feature's attributes,
 * highlights it on the map, zooms to it, and previews or exports its attributes and a drawing of
 * its shape. The constructor builds the layer filter combo from the map's feature layers that have
 * a user layer setting allowing UI display, and GetArrayLayersFromCbo turns the combo choice into
 * the layers to search. The caller must set ArrayFeatures and fill TreeViewOfUI so that layer
 * nodes carry the IFeatureLayer in Tag and feature nodes carry an int index into that feature
 * array. The selection, zoom and report code all read the tree's tags and the array together, so
 * the two must stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using IXVOTEC.MSRP.CommonUI.SimpleReport;
using IXVOTEC.MSRP.MapLayerManagerLib;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    public partial class frmIdentify : Form
    {
        
        /// <summary>
        /// Map whose selection, extent and redraw this form controls; it is cast to IActiveView
        /// wherever a refresh or extent change is needed.
        /// </summary>
        private IMap m_Map;                 //当前地图控件
        /// <summary>
        /// Holds the layers in the same order as the combo entries after the two fixed ones, so
        /// combo index i + 2 names element i.
        /// </summary>
        private IArray m_ArrayFeatureLayer; //所有目标图层
        private IArray m_CurFeatureLayer;   //当前选定目标图元所在图层
        /// <summary>
        /// Feature array indexed by the int Tags of the tree's feature nodes; it must be set
        /// through ArrayFeatures before any node is selected.
        /// </summary>
        private IArray m_ArrayFeature;      //当前选定目标点中的所有图元

        public frmIdentify(IMap pMap)
        {
            // Any exception here is swallowed, so a failure while reading a layer ends the loop
            // silently and leaves the combo and layer array with only the entries added so far.
            try
            {
                InitializeComponent();

                m_Map = pMap;
                m_ArrayFeatureLayer = new ESRI.ArcGIS.esriSystem.ArrayClass();

                // Column widths are 4/9 and 5/9 of the list's width at this moment, with integer
                // division; for a 342-pixel list that gives 152 and 190.
                lvFeatureInfo.Columns.Add("字段", lvFeatureInfo.Width * 4 / 9);
                lvFeatureInfo.Columns.Add("值", lvFeatureInfo.Width * 5 / 9);
                lvFeatureInfo.View = View.Details;

                //系统配置在SYS_USER_LAYER中的目标图层
                tscboLayers.Items.Add("可见图层");
                // These two fixed entries occupy combo indices 0 and 1, which
                // GetArrayLayersFromCbo relies on to offset the per-layer entries by 2.
                tscboLayers.Items.Add("全部图层");
                tscboLayers.SelectedIndex = 0;

                for (int i = 0; i < m_Map.LayerCount; i++)
                {
                    if (!(m_Map.get_Layer(i) is IFeatureLayer)) continue;

                    IFeatureLayer lyr = (IFeatureLayer)m_Map.get_Layer(i);    //获取地图控件中的所有图层

                    // The upper-cased layer name is the key into CurUserLayerSetting; layers with
                    // no entry there are never offered.
                    string strUserLayerName = lyr.Name.ToUpper();

                    if (MapLayerManager.CurUserLayerSetting.Contains(strUserLayerName))
                    {
                        MapUserLayerInfo pLayerInfo = (MapUserLayerInfo)MapLayerManager.CurUserLayerSetting[strUserLayerName];

                        // Layers whose setting has LayermShowUIControl false are left out of both
                        // the combo and the array.
                        if (!pLayerInfo.LayermShowUIControl) continue;

                        // The combo shows the feature class alias while the array stores the
                        // layer; adding both in the same pass keeps their indices aligned.
                        tscboLayers.Items.Add(lyr.FeatureClass.AliasName);

                        m_ArrayFeatureLayer.Add(lyr); //保存当前地图控件的所有图层

                    }
                }
            }
            catch (System.Exception)
            { }
        }
        /*---------------属性和变量---------------*/

        /// <summary>
        /// 保存选定的要素
        /// </summary>
        public IArray ArrayFeatures
        {
            // Write-only; the form keeps this reference and reads elements from it by index.
            set { m_ArrayFeature = value; }
        }

        /// <summary>
        /// 获取目标树形列表
        /// </summary>
        public TreeView TreeViewOfUI
        {
            // Exposes the tree so the caller can build the layer and feature nodes this form later
            // reads.
            get { return treeFeatureInfo; }
        }

        /*----------------------------------------*/


        /// <summary>
        /// 根据tscbo下拉列表框的结果，返回符合要求的图层
        /// </summary>
        /// <returns></returns>
        public IArray GetArrayLayersFromCbo()
        {
            // Index 1 returns the form's own layer array, not a copy, so a caller changing it
            // changes the form's list. Index 0 filters by Visible at call time; any other index
            // picks one layer, e.g. index 3 yields element 1.
            IArray arrayLayers = new ArrayClass();
            IFeatureLayer pFeatureLayer;

            //所有图层
            if (tscboLayers.SelectedIndex == 1)
                return m_ArrayFeatureLayer;

            //当前可见
            if (tscboLayers.SelectedIndex == 0)
            {
                for (int i = 0; i < m_ArrayFeatureLayer.Count; i++)
                {
                    pFeatureLayer = (IFeatureLayer)m_ArrayFeatureLayer.get_Element(i);

                    if (pFeatureLayer.Visible)
                        arrayLayers.Add(pFeatureLayer);
                }
                return arrayLayers;
            }
            else
            {
                pFeatureLayer = (IFeatureLayer)m_ArrayFeatureLayer.get_Element(tscboLayers.SelectedIndex - 2);
                arrayLayers.Add(pFeatureLayer);
                return arrayLayers;
            }
        }

        /// <summary>
        /// Empty handler; all set-up happens in the constructor.
        /// </summary>
        private void frmIdentify_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 将列表中选定的要素结果在地图中选定，并在属性列表中显示
        /// </summary>
        private void treeFeatureInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any failure ends the handler silently, possibly leaving the attribute list partly
            // filled.
            try
            {
                IFeature pCurFeature;
                IFeatureLayer pSelLayer;
                IActiveView pActiveView;
                ListViewItem itemField;

                // A layer node has children, so the first feature under it is shown; a feature
                // node uses its own index and its parent's layer.
                if (e.Node.Nodes.Count > 0)
                {
                    pCurFeature = (IFeature)m_ArrayFeature.get_Element((int)e.Node.Nodes[0].Tag);
                    pSelLayer = (IFeatureLayer)e.Node.Tag;
                }
                else
                {
                    pCurFeature = (IFeature)m_ArrayFeature.get_Element((int)e.Node.Tag);
                    pSelLayer = (IFeatureLayer)e.Node.Parent.Tag;
                }

                pActiveView = (IActiveView)m_Map;

                // Clearing first leaves only this one feature highlighted; refreshing just the
                // selection phase redraws the highlight without redrawing the layers.
                m_Map.ClearSelection();
                m_Map.SelectFeature(pSelLayer, pCurFeature);
                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

                lvFeatureInfo.Items.Clear();
                // The field lookups below go through ZipFieldName after its FeatureLayer is set to
                // the selected layer.
                FeatureLayerFieldInfoManager.ZipFieldName.FeatureLayer = pSelLayer;

                for (int i = 0; i < pCurFeature.Fields.FieldCount; i++)
                {
                    // Fields whose upper-cased name contains SHAPE are skipped, such as SHAPE or
                    // SHAPE_LENGTH; i still counts every field, so AllFieldInfoDict is looked up
                    // by position in the full field list.
                    if (pCurFeature.Fields.get_Field(i).Name.ToUpper().Contains("SHAPE")) continue;

                    itemField = lvFeatureInfo.Items.Add(FeatureLayerFieldInfoManager.
                                                        ZipFieldName.AllFieldInfoDict[i].FieldChName);

                    // Fields marked IsCboInput get their display value from GetFeatureFieldValue;
                    // others show the raw stored value as text.
                    if (FeatureLayerFieldInfoManager.ZipFieldName.AllFieldInfoDict[i].IsCboInput)
                    {
                        itemField.SubItems.
                                    Add(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldValue(pCurFeature, i));
                    }
                    else
                    {
                        itemField.SubItems.
                                Add(pCurFeature.get_Value(i).ToString());
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void frmIdentify_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user's close is cancelled and the form is only hidden, so one instance, with its
            // layer list, is reused; closing with the owner or the application goes ahead. The
            // selection is cleared and the selection phase is redrawn before and after.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            IActiveView pActView = (IActiveView)m_Map;
            pActView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            m_Map.ClearSelection();
            pActView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            this.Hide();
        }

        /// <summary>
        /// Each of the six report handlers passes one EnumPreviewExportType to DoPreviewExport and
        /// shows any exception as an exclamation box titled with the product name; the context menu
        /// items reuse these same handlers.
        /// </summary>
        private void tsbPreviewProp_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.PreviewProp);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在打印预览图元属性过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void tsbPreviewGeo_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.PreviewGeo);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在打印预览图元图象过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void tsbPreviewAll_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.PreviewPropAndGeo);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在打印预览图元属性和图象过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void tsbExportProp_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.ExportProp);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在导出图元属性过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void tsbExportGeo_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.ExportGeo);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在导出图元图象过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void tsbExportAll_Click(object sender, EventArgs e)
        {
            try
            {
                DoPreviewExport(EnumPreviewExportType.ExportPropAndGeo);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("在导出图元属性和图象过程中发生错误:" + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Works only on a selected feature node: no selection or a layer node (no parent) returns
        /// silently. Attribute output is whatever lvFeatureInfo currently holds, filled by the last
        /// AfterSelect.
        /// </summary>
        private void DoPreviewExport(EnumPreviewExportType ProcessType)
        {
            try
            {
                if (treeFeatureInfo.SelectedNode == null) return;
                if (treeFeatureInfo.SelectedNode.Parent == null) return;

                TreeNode treeNodeFeature = treeFeatureInfo.SelectedNode;

                IFeatureLayer pFeatureLayer = (IFeatureLayer)treeNodeFeature.Parent.Tag;

                Image imgGeo = null;

                IFeature pFeature = (IFeature)m_ArrayFeature.get_Element((int)treeNodeFeature.Tag);

                // The report name is the layer node's text plus the feature node's text, or plus
                // the OID when that text is empty, e.g. "Roads-12".
                string strFileName = treeNodeFeature.Parent.Text;

                if (!string.IsNullOrEmpty(treeNodeFeature.Text))
                    strFileName += "-" + treeNodeFeature.Text;
                else
                    strFileName += "-" + pFeature.OID.ToString();


                if (ProcessType == EnumPreviewExportType.ExportGeo ||
                    ProcessType == EnumPreviewExportType.ExportPropAndGeo ||
                    ProcessType == EnumPreviewExportType.PreviewGeo ||
                    ProcessType == EnumPreviewExportType.PreviewPropAndGeo)
                {
                    // The image is drawn at the form's outer size and only for the four types that
                    // include geometry; for the others imgGeo stays null.
                    imgGeo = CreateGeometryImage(m_Map, (IGeoFeatureLayer)pFeatureLayer, pFeature, this.Size);

                }

                switch (ProcessType)
                {
                    case EnumPreviewExportType.PreviewProp:
                        SimpleReport.PreviewReport(lvFeatureInfo, strFileName);
                        break;
                    case EnumPreviewExportType.PreviewGeo:
                        SimpleReport.PreviewReport(null, strFileName, null, null, imgGeo);
                        break;
                    case EnumPreviewExportType.PreviewPropAndGeo:
                        SimpleReport.PreviewReport(lvFeatureInfo, strFileName, null, null, imgGeo);
                        break;
                    case EnumPreviewExportType.ExportProp:
                        SimpleReport.ExportReport(lvFeatureInfo, strFileName);
                        break;
                    case EnumPreviewExportType.ExportGeo:
                        SimpleReport.ExportReport(null, strFileName, null, null, imgGeo);
                        break;
                    case EnumPreviewExportType.ExportPropAndGeo:
                        SimpleReport.ExportReport(lvFeatureInfo, strFileName, null, null, imgGeo);
                        break;
                  
                }
                // The image is released only after the report call has returned.
                if (imgGeo != null) imgGeo.Dispose();
            }
            catch (System.Exception)
            {
                // Rethrown unchanged so the calling click handler can show the message.
                throw;
            }
        }
        /// <summary>
        /// The symbol comes from a simple renderer's symbol or a unique value renderer's default
        /// symbol, not the symbol for this feature's value; any other renderer leaves it null,
        /// which draws in black. A fixed 10-pixel margin is used.
        /// </summary>
        public static Image CreateGeometryImage(IMap pMainMap, IGeoFeatureLayer pSourceLayer, IFeature pCurFeature, Size GeoImageSize)
        {
            ISymbol pGeoSYB = null;

            if (pSourceLayer.Renderer is ESRI.ArcGIS.Carto.ISimpleRenderer)
            {
                ESRI.ArcGIS.Carto.ISimpleRenderer pSimpleRenderer = (ESRI.ArcGIS.Carto.ISimpleRenderer)pSourceLayer.Renderer;
                pGeoSYB = pSimpleRenderer.Symbol;              
            }
            else if (pSourceLayer.Renderer is ESRI.ArcGIS.Carto.IUniqueValueRenderer)
            {
                ESRI.ArcGIS.Carto.IUniqueValueRenderer pUniqueValueRenderer = (ESRI.ArcGIS.Carto.IUniqueValueRenderer)pSourceLayer.Renderer;
                pGeoSYB = pUniqueValueRenderer.DefaultSymbol;
            }
            //绘制图形
            return DrawGeometryToDC(GeoImageSize.Width, GeoImageSize.Height, pGeoSYB, pCurFeature.Shape, 10);
        }

        /// <summary>
        /// 在指定大小的位图中绘制图形：图形按比例缩放到边距以内并居中，颜色取符号的颜色（无符号时为黑色）
        /// </summary>
        public static Image DrawGeometryToDC(int nWidth, int nHeight, ISymbol pSymbol, IGeometry pGeometry, int nMargin)
        {
            Color color = Color.Black;
            // FromWin32 is used because the ArcObjects RGB value is packed in the Windows COLORREF
            // layout.
            if (pSymbol is IMarkerSymbol) color = ColorTranslator.FromWin32(((IMarkerSymbol)pSymbol).Color.RGB);
            else if (pSymbol is ILineSymbol) color = ColorTranslator.FromWin32(((ILineSymbol)pSymbol).Color.RGB);
            else if (pSymbol is IFillSymbol) color = ColorTranslator.FromWin32(((IFillSymbol)pSymbol).Color.RGB);

            IEnvelope pEnvelope = pGeometry.Envelope;
            // Scale fits the envelope inside the margins; for a 500 by 349 image, margin 10 and a
            // 240 by 100 envelope, min(480/240, 329/100) = 2. A point's zero-size envelope divides
            // by zero, giving infinity.
            double dScale = Math.Min((nWidth - 2 * nMargin) / pEnvelope.Width, (nHeight - 2 * nMargin) / pEnvelope.Height);
            if (double.IsInfinity(dScale)) dScale = 1;   //点没有大小
            // Maps the envelope's centre to the image centre and flips Y, since image rows grow
            // downward; with scale 2, a point 10 units right of centre in a 500-wide image lands
            // at x = 250 + 20 = 270.
            Func<IPoint, PointF> ToImage = p => new PointF((float)(nWidth / 2 + (p.X - (pEnvelope.XMin + pEnvelope.XMax) / 2) * dScale),
                                                         (float)(nHeight / 2 - (p.Y - (pEnvelope.YMin + pEnvelope.YMax) / 2) * dScale));
            // The bitmap is returned to the caller, who owns and disposes it; the pen, brush and
            // graphics are released here.
            Bitmap bmpGeometry = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage(bmpGeometry))
            using (Pen pPen = new Pen(color, 2))
            using (Brush pBrush = new SolidBrush(color))
            {
                g.Clear(Color.White);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (pGeometry is IPoint)
                {
                    PointF pt = ToImage((IPoint)pGeometry);
                    // A point is drawn as an 8-pixel dot centred on its mapped position.
                    g.FillEllipse(pBrush, pt.X - 4, pt.Y - 4, 8, 8);
                }
                else
                {
                    // Each segment is drawn as a straight line between its end points, so curves
                    // appear as chords and polygons as outlines only.
                    ISegmentCollection pSegments = (ISegmentCollection)pGeometry;
                    for (int i = 0; i < pSegments.SegmentCount; i++)
                        g.DrawLine(pPen, ToImage(pSegments.get_Segment(i).FromPoint), ToImage(pSegments.get_Segment(i).ToPoint));
                }
            }
            return bmpGeometry;
        }

        /// <summary>
        /// Resolves feature and layer by the same node rules as AfterSelect; there is no exception
        /// handling here.
        /// </summary>
        private void tlmZoomToFeature_Click(object sender, EventArgs e)
        {
            if (treeFeatureInfo.SelectedNode != null)
            {
                TreeNode treeNodeFeature = treeFeatureInfo.SelectedNode;
                ESRI.ArcGIS.Geodatabase.IFeature pFeature = null;
                ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer = null;
                if (treeNodeFeature.Nodes.Count > 0)
                {
                    pFeature = (ESRI.ArcGIS.Geodatabase.IFeature)m_ArrayFeature.get_Element((int)treeNodeFeature.Nodes[0].Tag);
                    pFeatureLayer = (ESRI.ArcGIS.Carto.IFeatureLayer)treeNodeFeature.Tag;
                }
                else
                {
                    pFeature = (ESRI.ArcGIS.Geodatabase.IFeature)m_ArrayFeature.get_Element((int)treeNodeFeature.Tag);
                    pFeatureLayer = (ESRI.ArcGIS.Carto.IFeatureLayer)treeNodeFeature.Parent.Tag;
                }
                IEnvelope pEnvelope = null;
                if (pFeature.Shape is ESRI.ArcGIS.Geometry.IPoint)
                {
                    // ShapeCopy is buffered so the feature's own shape is untouched; a 100-unit
                    // buffer gives an envelope about 200 by 200 map units around the point.
                    IPoint pPoint = (IPoint)pFeature.ShapeCopy;
                    ITopologicalOperator pTO = (ITopologicalOperator)pPoint;
                    IPolygon pPolygon = (IPolygon)pTO.Buffer(100);
                    pEnvelope = pPolygon.Envelope;
                }
                else
                {
                    IGeometry pIGeometry = pFeature.Shape;
                    pEnvelope = pIGeometry.Envelope;
                    // With asRatio false the numbers are map units added on each side, so a 50 by
                    // 20 envelope becomes 250 by 220.
                    pEnvelope.Expand(100, 100, false);
                }
                IActiveView pActiveView = m_Map as IActiveView;
                // Setting the extent and refreshing the geography phase redraws the map at the new
                // view.
                pActiveView.Extent = pEnvelope;
                pActiveView.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeography, null, null);
            }

        }

    }
}
