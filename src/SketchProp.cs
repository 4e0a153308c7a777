/*
 * A tool that lists the features near a clicked point in every visible feature layer as a tree in
 * a frmSketchProp window. There is one node for each layer with hits and one child for each
 * feature. The features are also gathered into an IArray that is handed to the window along with
 * the tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    #region 标绘属性
    /// <summary>
    /// 标绘属性工具：单击地图，列出可见图层中单击处的图元及其节点坐标
    /// </summary>
    public class SketchProp : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        private frmSketchProp m_frmSketchProp;
        public override string Caption { get { return "标绘属性"; } }
        public override string ClassName { get { return "SketchProp"; } }
        public override int CmdIndex { get { return 13; } }
        public override string Name { get { return "SketchProp"; } }
        public override bool IsMutexWithOther { get { return false; } }
        public override Bitmap GetBitmap { get { return Resbmp.SketchProp; } }

        public override void CreateMore()
        {
            // This runs on every click of the toolbar button, so each time the tool is chosen it
            // starts with a fresh window bound to the current map.
            m_frmSketchProp = new frmSketchProp(m_pMap);
        }

        /// <summary>
        /// 图层节点的 Tag 为图层，图元节点的 Tag 为图元在 ArrayFeatures 中的序号
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            IActiveView pActiveView = (IActiveView)m_pMap;
            // This covers mouse presses that come before any button click.
            if (m_frmSketchProp == null) m_frmSketchProp = new frmSketchProp(m_pMap);
            TreeView tvwFeatures = m_frmSketchProp.AllFeatureTreeView;
            tvwFeatures.Nodes.Clear();
            IArray pArrayFeatures = new ArrayClass();

            //查询范围：单击点向四周扩大当前视图宽高的 1/200
            IEnvelope pEnvelope = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y).Envelope;
            // Expand adds to each side, so a view 2000 wide and 1000 high gives a 20 × 10 box
            // centred on the click.
            pEnvelope.Expand(pActiveView.Extent.Width / 200, pActiveView.Extent.Height / 200, false);
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pEnvelope;
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            for (int i = 0; i < m_pMap.LayerCount; i++)
            {
                IFeatureLayer pFeatureLayer = m_pMap.get_Layer(i) as IFeatureLayer;
                if (pFeatureLayer == null || !pFeatureLayer.Visible) continue;
                // recycling is false so that each NextFeature returns its own feature object,
                // which matters because every feature is kept in the array.
                IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pSpatialFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                // The first feature is read before the layer node is added, so layers with no hits
                // get no node.
                if (pFeature == null) continue;

                int nNameIndex = pFeatureLayer.FeatureClass.Fields.FindField("Name");
                TreeNode tNodeLayer = tvwFeatures.Nodes.Add(pFeatureLayer.FeatureClass.AliasName);
                tNodeLayer.Tag = pFeatureLayer;
                for (; pFeature != null; pFeature = pFeatureCursor.NextFeature())
                {
                    // Without a Name field the object ID is shown instead; an empty name shows a
                    // placeholder text.
                    string strName = nNameIndex == -1 ? pFeature.OID.ToString() : pFeature.get_Value(nNameIndex).ToString();
                    // Count is read before Add, so the tag equals the index the feature receives
                    // in the array.
                    tNodeLayer.Nodes.Add(strName == "" ? "无名称" : strName).Tag = pArrayFeatures.Count;
                    pArrayFeatures.Add(pFeature);
                }
            }
            tvwFeatures.ExpandAll();
            m_frmSketchProp.ArrayFeatures = pArrayFeatures;
            m_frmSketchProp.Show(m_ParentForm);
        }
    }
    #endregion
}
