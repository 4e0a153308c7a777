/*
 * Turns a UTF-8 text data file into map layers and shows them in a map control with a toolbar of
 * map commands. ReadDataFile parses the file into LayerDef records. Main then builds a
 * FeatureClass for each record and fills it through AddFeature while widening a running extent. It
 * adds the layer to the map and records its listing setting in MapLayerManager. Finally it zooms
 * to all features plus a margin and builds one button for each ToolBarDef item. With no
 * command-line argument, args[0] throws before any window opens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.MapControl;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.BaseMapOperator;
using IXVOTEC.MSRP.MapLayerManagerLib;

namespace MapHost
{
    /// <summary>
    /// 示例宿主：读数据文件建图层，显示地图控件和地图操作工具栏。
    /// 用法：MapHost.exe 数据文件
    /// </summary>
    public static class Program
    {
        #region 图层定义
        /// <summary>
        /// One layer line together with the field and feature lines that follow it; the feature
        /// lines stay as raw text until AddFeature parses them.
        /// </summary>
        private class LayerDef
        {
            public string m_strName, m_strAlias;
            public esriGeometryType m_ShapeType;
            public bool m_bVisible, m_bShowUI;
            public List<IField> m_pFields = new List<IField>();
            public List<string> m_pFeatureLines = new List<string>();
        }

        private static readonly Dictionary<string, esriGeometryType> m_ShapeTypes = new Dictionary<string, esriGeometryType> {
            { "point", esriGeometryType.esriGeometryPoint }, { "polyline", esriGeometryType.esriGeometryPolyline }, { "polygon", esriGeometryType.esriGeometryPolygon } };
        #endregion

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            AxMapControl pMapControl = new AxMapControl { Dock = DockStyle.Fill };
            ToolStrip pToolStrip = new ToolStrip { Dock = DockStyle.Top };
            Form pForm = new Form { Text = "地图操作示例", Width = 1000, Height = 700 };
            pForm.Controls.Add(pMapControl);    //先加地图控件：工具的 OnCreate 用 FindForm 取窗体
            pForm.Controls.Add(pToolStrip);

            IEnvelope pFullExtent = null;
            foreach (LayerDef pDef in ReadDataFile(args[0]))
            {
                IFeatureClass pFeatureClass = new FeatureClass(pDef.m_strAlias, pDef.m_ShapeType, pDef.m_pFields);
                foreach (string strLine in pDef.m_pFeatureLines)
                {
                    IFeature pFeature = AddFeature(pFeatureClass, pDef, strLine);
                    IEnvelope pEnvelope = pFeature.Shape.Envelope;
                    // Keeps the union of all feature envelopes: each later envelope pushes the
                    // corners outwards, so (0,0)-(2,1) joined with (1,-1)-(3,4) gives
                    // (0,-1)-(3,4).
                    if (pFullExtent == null) pFullExtent = pEnvelope;
                    else pFullExtent.PutCoords(Math.Min(pFullExtent.XMin, pEnvelope.XMin), Math.Min(pFullExtent.YMin, pEnvelope.YMin),
                        Math.Max(pFullExtent.XMax, pEnvelope.XMax), Math.Max(pFullExtent.YMax, pEnvelope.YMax));
                }
                pMapControl.Map.AddLayer(new FeatureLayerClass { Name = pDef.m_strName, FeatureClass = pFeatureClass, Visible = pDef.m_bVisible });
                // The name is upper-cased to match the table's keys; a later layer with the same
                // name, in any case, overwrites the earlier setting.
                MapLayerManager.CurUserLayerSetting[pDef.m_strName.ToUpper()] = new MapUserLayerInfo { LayermShowUIControl = pDef.m_bShowUI };
            }
            if (pFullExtent != null)
            {
                //四周各留 5%；只有一个点时留 1 个单位
                double dMargin = Math.Max(pFullExtent.Width, pFullExtent.Height) * 0.05;
                // A lone point gives a zero-size extent and so becomes a 2 × 2 box; a 100 × 40
                // extent gets 5 units added on every side and becomes 110 × 50.
                if (dMargin == 0) dMargin = 1;
                pFullExtent.Expand(dMargin, dMargin, false);
                pMapControl.Extent = pFullExtent;
            }

            #region 工具栏
            ToolBarDef pToolBarDef = new ToolBarDef();
            for (int i = 0; i < pToolBarDef.ItemCount; i++)
            {
                IItemDef pItemDef = new ItemDefClass();
                pToolBarDef.GetItemInfo(i, pItemDef);
                // Each item ID must be the full type name of a BaseCommand subclass in
                // ToolBarDef's assembly: an unknown name makes CreateInstance return null and
                // OnCreate throw, and a type of any other kind fails the cast.
                BaseCommand pCommand = (BaseCommand)typeof(ToolBarDef).Assembly.CreateInstance(pItemDef.ID);
                pCommand.OnCreate(pMapControl);
                ToolStripButton pButton = new ToolStripButton(pCommand.Caption, pCommand.GetBitmap) { ToolTipText = pCommand.Caption, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
                // pCommand is declared inside the loop, so each handler keeps its own command.
                // OnClick runs before the tool is made current, so the command can prepare first;
                // a command that is not an ITool leaves the current tool unchanged.
                pButton.Click += delegate
                {
                    pCommand.OnClick();
                    ITool pTool = pCommand as ITool;
                    if (pTool != null) pMapControl.CurrentTool = pTool;
                };
                pToolStrip.Items.Add(pButton);
                if (pCommand.IsFlowSeparator) pToolStrip.Items.Add(new ToolStripSeparator());
            }
            #endregion

            Application.Run(pForm);
        }

        #region 数据文件
        /// <summary>
        /// 读数据文件（UTF-8），每行一项，# 开头为注释：
        ///   layer 名称|别名|point、polyline 或 polygon|可见 1/0|界面列出 1/0
        ///   field 名称|别名|代码=名称;代码=名称      （代码表可省略）
        ///   feature 值1|值2|... ; x y [z], x y [z], ...   （值按字段顺序）
        /// </summary>
        private static List<LayerDef> ReadDataFile(string strPath)
        {
            List<LayerDef> pLayers = new List<LayerDef>();
            foreach (string strDataLine in File.ReadAllLines(strPath, Encoding.UTF8))
            {
                string strLine = strDataLine.Trim();
                // The key is the text before the first space, and the rest is split on '|'; lines
                // with unknown keys are skipped without notice.
                if (strLine == "" || strLine.StartsWith("#")) continue;
                int nSpace = strLine.IndexOf(' ');
                string strKey = nSpace < 0 ? strLine : strLine.Substring(0, nSpace);
                string strRest = nSpace < 0 ? "" : strLine.Substring(nSpace + 1).Trim();
                string[] pParts = strRest.Split('|');
                // A layer line needs all five parts, or the indexing throws; the shape word must
                // be exactly point, polyline or polygon in lowercase, and only exactly "1" turns
                // visibility or listing on.
                if (strKey == "layer")
                    pLayers.Add(new LayerDef { m_strName = pParts[0].Trim(), m_strAlias = pParts[1].Trim(), m_ShapeType = m_ShapeTypes[pParts[2].Trim()],
                        m_bVisible = pParts[3].Trim() == "1", m_bShowUI = pParts[4].Trim() == "1" });
                else if (strKey == "field")
                {
                    CodedValueDomainClass pDomain = null;
                    // The code table is used only when the line has exactly three parts and the
                    // third is not blank. Each entry splits at its first '=', so "1=A;2=B" gives
                    // codes 1 and 2; an entry without '=' uses its whole text as both code and
                    // name.
                    if (pParts.Length == 3 && pParts[2].Trim() != "")
                    {
                        pDomain = new CodedValueDomainClass();
                        foreach (string strCode in pParts[2].Split(';'))
                            pDomain.AddCode(strCode.Split('=')[0].Trim(), strCode.Substring(strCode.IndexOf('=') + 1).Trim());
                    }
                    // Field and feature lines belong to the most recent layer line; one that comes
                    // before any layer line makes pLayers[-1] throw.
                    pLayers[pLayers.Count - 1].m_pFields.Add(new FieldClass { Name = pParts[0].Trim(), AliasName = pParts[1].Trim(), Domain = pDomain });
                }
                else if (strKey == "feature")
                    pLayers[pLayers.Count - 1].m_pFeatureLines.Add(strRest);
            }
            return pLayers;
        }

        /// <summary>
        /// 按一行 feature 建要素：属性值（字符串）放在 OBJECTID、SHAPE 之后，坐标建成图层类型的图形
        /// </summary>
        private static IFeature AddFeature(IFeatureClass pFeatureClass, LayerDef pDef, string strLine)
        {
            // Values and coordinates are split at the last ';', so the value text may itself
            // contain ';'; a line with no ';' at all makes Substring throw.
            int nSplit = strLine.LastIndexOf(';');
            string strValues = strLine.Substring(0, nSplit).Trim();
            string[] pValues = pDef.m_pFields.Count == 0 ? new string[0] : strValues.Split('|');

            List<IPoint> pPoints = new List<IPoint>();
            foreach (string strXYZ in strLine.Substring(nSplit + 1).Split(','))
            {
                // Numbers are parsed with the invariant culture, so the decimal separator is
                // always '.'. Exactly three numbers set Z; with four or more, only X and Y are
                // read.
                string[] pXYZ = strXYZ.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                PointClass pPoint = new PointClass { X = double.Parse(pXYZ[0], CultureInfo.InvariantCulture), Y = double.Parse(pXYZ[1], CultureInfo.InvariantCulture) };
                if (pXYZ.Length == 3) pPoint.Z = double.Parse(pXYZ[2], CultureInfo.InvariantCulture);
                pPoints.Add(pPoint);
            }

            IGeometry pShape;
            if (pDef.m_ShapeType == esriGeometryType.esriGeometryPoint)
                pShape = pPoints[0];
            else
            {
                IPointCollection pPointCollection = pDef.m_ShapeType == esriGeometryType.esriGeometryPolyline ? (IPointCollection)new PolylineClass() : new PolygonClass();
                object pMissing = Type.Missing;
                // Passing Type.Missing for both positions appends each point in file order; a
                // polygon is then closed so its last vertex meets its first.
                foreach (IPoint pPoint in pPoints) pPointCollection.AddPoint(pPoint, ref pMissing, ref pMissing);
                if (pPointCollection is IPolygon) ((IPolygon)pPointCollection).Close();
                pShape = (IGeometry)pPointCollection;
            }

            IFeature pFeature = pFeatureClass.CreateFeature();
            // Value i goes to field index 2 + i, after the two leading fields the summary names,
            // so the i-th value lands on the i-th field line of its layer. Every value is stored
            // as trimmed text.
            for (int i = 0; i < pValues.Length; i++) pFeature.set_Value(2 + i, pValues[i].Trim());
            pFeature.Shape = pShape;
            return pFeature;
        }
        #endregion
    }
}
