/*
 * Identifies map features under a mouse click and lists them in a tree in a reusable result
 * window. On each click, OnMouseDown turns the screen point into a small map-space box and
 * searches every layer the window offers. It adds a node for each layer with hits and a child for
 * each feature found. The features are gathered in one array in tree order, and each feature
 * node's Tag holds its position in that array, so the window can map a node back to its feature.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ESRI.ArcGIS.esriSystem ;
using ESRI.ArcGIS.SystemUI ;
using ESRI.ArcGIS.Geodatabase ;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    #region 查询
    /// <summary>
    /// 图形查询工具
    /// </summary>
    public class Identify : IXVOTEC.MSRP.BaseCommandAndTool.BaseTool
    {
        public Identify()
        {

        }
        #region 覆盖的抽象类
        /// <summary>
        /// The result window, built in CreateMore or on the first click if still missing, then
        /// reused for every later click; its tree is cleared each time.
        /// </summary>
        private frmIdentify m_afrmIdentify;
        /// <summary>
        /// Features found by the latest click; a new array is made for each click and handed to the
        /// window after the search.
        /// </summary>
        private IArray m_ArrayFeature = null;
        public override string Caption { get { return "图元查询"; } }
        public override string ClassName { get { return "Identify"; } }
        public override int CmdIndex { get { return 10; } }
        public override string Name { get { return "Identify"; } }
        public override bool IsAddToToolBar { get { return true; } }
        public override bool IsMutexWithOther { get { return false; } }

        #region 运行

        public override void CreateMore()
        {
            m_afrmIdentify = new frmIdentify(m_pMap);
        }
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                IActiveView pActiveView = (IActiveView)m_pMap;

                if (m_afrmIdentify == null) m_afrmIdentify = new frmIdentify(m_pMap);
                m_afrmIdentify.TreeViewOfUI.Nodes.Clear();
                m_ArrayFeature = new ESRI.ArcGIS.esriSystem.ArrayClass();

                // Running position in m_ArrayFeature, not reset between layers: if the first layer
                // yields three features (Tags 0, 1, 2), the next layer's first feature gets Tag 3.
                int nFeatureIndex = 0;
                int nNameIndex;

                //				查询

                IPoint pPoint= pActiveView.ScreenDisplay.  DisplayTransformation.ToMapPoint(x,y);
                IEnvelope pEnvelope = pPoint.Envelope   ;
                // Grows the point box by one two-hundredth of the visible extent, so the pick
                // tolerance follows the zoom: in a view 1000 map units wide the box grows by 5
                // units in X.
                pEnvelope.Expand(pActiveView.Extent.Width/200,pActiveView.Extent.Height/200,false);
                ISpatialFilter pSpatialFilter = new SpatialFilterClass  ();
                pSpatialFilter.Geometry  =pEnvelope  ;
                pSpatialFilter.SpatialRel   = esriSpatialRelEnum.esriSpatialRelIntersects  ;


                //				确定当前控件中Layer
                IArray pLayerArray = m_afrmIdentify.GetArrayLayersFromCbo();
                int i = 0;
                for (i = 0; i < pLayerArray.Count; i++)
                {
                    // The cast assumes every entry is a feature layer; any other entry throws and
                    // ends the whole click in the outer catch.
                    IFeatureLayer pFeatureLayer = (IFeatureLayer)(pLayerArray.get_Element(i) );
                    if (pFeatureLayer.FeatureClass.FeatureType== esriFeatureType.esriFTSimple)
                    {
                        //					确定
                        nNameIndex = pFeatureLayer.FeatureClass.Fields.FindField ("Name");
                        // Labels come from a Name field, else OBJECTID; if neither exists
                        // nNameIndex stays -1 and the OID is shown instead.
                        if(nNameIndex==-1)nNameIndex=pFeatureLayer.FeatureClass.Fields.FindField("OBJECTID");
                        IFeatureCursor pFeatureCursor = null;
                        // A layer whose search throws is skipped. Recycling is off so each
                        // returned feature is a separate object that can be kept in the array.
                        try { pFeatureCursor = pFeatureLayer.Search (pSpatialFilter , false);}catch{}
                        if(pFeatureCursor==null)continue;
                        IFeature pFeature = pFeatureCursor.NextFeature ();
                        // A layer with no hit gets no tree node at all.
                        if(pFeature==null)continue;

                        TreeNode tNode_Layer = m_afrmIdentify.TreeViewOfUI.Nodes.Add (pFeatureLayer.FeatureClass.AliasName);
                        // The layer node's Tag holds the layer itself, while feature nodes hold
                        // integer indexes.
                        tNode_Layer.Tag  = pFeatureLayer;
                        while (pFeature!=null)
                        {
                            m_ArrayFeature .Add (pFeature);
                            TreeNode tNode;
                            if (nNameIndex==-1)
                            {
                                tNode = tNode_Layer.Nodes.Add (pFeature.OID.ToString());
                                tNode.Tag =nFeatureIndex;
                            }
                            else
                            {
                                string strOfName = pFeature.get_Value (nNameIndex).ToString();
                                // An empty value is shown as "无名称". A null value would throw and
                                // be reported by the outer catch.
                                if(strOfName!="")tNode= tNode_Layer.Nodes.Add (strOfName);else tNode =tNode_Layer.Nodes.Add ("无名称");
                                tNode.Tag =nFeatureIndex;
                            }

                            pFeature = pFeatureCursor.NextFeature ();
                            nFeatureIndex++;
                        }
                        m_afrmIdentify.TreeViewOfUI.ExpandAll  ();
                    }
                }
                // The array is handed over only after all layers are read, so it matches the tree
                // just built.
                m_afrmIdentify.ArrayFeatures   = m_ArrayFeature;
                // Any exception in this handler is reported, and the window is left as it was.
                m_afrmIdentify.Show(m_ParentForm);
            }
            catch(Exception ex)
            {
                MessageBox.Show("在图元查询过程中发生错误:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        // One icon for the class: the framework keeps the cursor handle, which lives as long as the icon.
        private static readonly System.Drawing.Icon m_CursorIcon = ResMouseCursor.Identify32IcoM;
        public override int Cursor
        {
            get
            {
                return m_CursorIcon.Handle.ToInt32();
            }
        }
        public override Bitmap GetBitmap
        {
            get
            {
                return Resbmp.Identify24Ico; 
            }

        }
        #endregion

    }
    #endregion
}
