namespace IXVOTEC.MSRP.BaseMapOperator
{
    partial class frmIdentify
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeFeatureInfo = new System.Windows.Forms.TreeView();
            this.RightButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlmZoomToFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmPrintAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmPrintPreviewFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmPrintPreviewFeatureAndAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmExportFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmExportAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.tlmExportFeatureAndAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.lvFeatureInfo = new System.Windows.Forms.ListView();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscboLayers = new System.Windows.Forms.ToolStripComboBox();
            this.tsbPreviewProp = new System.Windows.Forms.ToolStripButton();
            this.tsbPreviewGeo = new System.Windows.Forms.ToolStripButton();
            this.tsbPreviewAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExportProp = new System.Windows.Forms.ToolStripButton();
            this.tsbExportGeo = new System.Windows.Forms.ToolStripButton();
            this.tsbExportAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.RightButton.SuspendLayout();
            this.tspMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(500, 324);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(500, 349);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tspMain);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeFeatureInfo);
            this.splitContainer1.Panel2.Controls.Add(this.lvFeatureInfo);
            this.splitContainer1.Size = new System.Drawing.Size(500, 324);
            this.splitContainer1.SplitterDistance = 154;
            this.splitContainer1.TabIndex = 9;
            // 
            // treeFeatureInfo
            // 
            this.treeFeatureInfo.ContextMenuStrip = this.RightButton;
            this.treeFeatureInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFeatureInfo.HideSelection = false;
            this.treeFeatureInfo.Location = new System.Drawing.Point(0, 0);
            this.treeFeatureInfo.Name = "treeFeatureInfo";
            this.treeFeatureInfo.Size = new System.Drawing.Size(154, 324);
            this.treeFeatureInfo.TabIndex = 10;
            this.treeFeatureInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFeatureInfo_AfterSelect);
            // 
            // RightButton
            // 
            this.RightButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlmZoomToFeature,
            this.tlmPrintAttribute,
            this.tlmPrintPreviewFeature,
            this.tlmPrintPreviewFeatureAndAttribute,
            this.tlmExportFeature,
            this.tlmExportAttribute,
            this.tlmExportFeatureAndAttribute});
            this.RightButton.Name = "RightButton";
            this.RightButton.Size = new System.Drawing.Size(179, 158);
            // 
            // tlmZoomToFeature
            // 
            this.tlmZoomToFeature.Name = "tlmZoomToFeature";
            this.tlmZoomToFeature.Size = new System.Drawing.Size(178, 22);
            this.tlmZoomToFeature.Text = "缩放到当前图元";
            this.tlmZoomToFeature.Click += new System.EventHandler(this.tlmZoomToFeature_Click);
            // 
            // tlmPrintAttribute
            // 
            this.tlmPrintAttribute.Name = "tlmPrintAttribute";
            this.tlmPrintAttribute.Size = new System.Drawing.Size(178, 22);
            this.tlmPrintAttribute.Text = "打印预览属性";
            this.tlmPrintAttribute.Click += new System.EventHandler(this.tsbPreviewProp_Click);
            // 
            // tlmPrintPreviewFeature
            // 
            this.tlmPrintPreviewFeature.Name = "tlmPrintPreviewFeature";
            this.tlmPrintPreviewFeature.Size = new System.Drawing.Size(178, 22);
            this.tlmPrintPreviewFeature.Text = "打印预览图元";
            this.tlmPrintPreviewFeature.Click += new System.EventHandler(this.tsbPreviewGeo_Click);
            // 
            // tlmPrintPreviewFeatureAndAttribute
            // 
            this.tlmPrintPreviewFeatureAndAttribute.Name = "tlmPrintPreviewFeatureAndAttribute";
            this.tlmPrintPreviewFeatureAndAttribute.Size = new System.Drawing.Size(178, 22);
            this.tlmPrintPreviewFeatureAndAttribute.Text = "打印预览图元及属性";
            this.tlmPrintPreviewFeatureAndAttribute.Click += new System.EventHandler(this.tsbPreviewAll_Click);
            // 
            // tlmExportFeature
            // 
            this.tlmExportFeature.Name = "tlmExportFeature";
            this.tlmExportFeature.Size = new System.Drawing.Size(178, 22);
            this.tlmExportFeature.Text = "导出图元";
            this.tlmExportFeature.Click += new System.EventHandler(this.tsbExportGeo_Click);
            // 
            // tlmExportAttribute
            // 
            this.tlmExportAttribute.Name = "tlmExportAttribute";
            this.tlmExportAttribute.Size = new System.Drawing.Size(178, 22);
            this.tlmExportAttribute.Text = "导出属性";
            this.tlmExportAttribute.Click += new System.EventHandler(this.tsbExportProp_Click);
            // 
            // tlmExportFeatureAndAttribute
            // 
            this.tlmExportFeatureAndAttribute.Name = "tlmExportFeatureAndAttribute";
            this.tlmExportFeatureAndAttribute.Size = new System.Drawing.Size(178, 22);
            this.tlmExportFeatureAndAttribute.Text = "导出图元及属性";
            this.tlmExportFeatureAndAttribute.Click += new System.EventHandler(this.tsbExportAll_Click);
            // 
            // lvFeatureInfo
            // 
            this.lvFeatureInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFeatureInfo.FullRowSelect = true;
            this.lvFeatureInfo.GridLines = true;
            this.lvFeatureInfo.HideSelection = false;
            this.lvFeatureInfo.Location = new System.Drawing.Point(0, 0);
            this.lvFeatureInfo.MultiSelect = false;
            this.lvFeatureInfo.Name = "lvFeatureInfo";
            this.lvFeatureInfo.Size = new System.Drawing.Size(342, 324);
            this.lvFeatureInfo.TabIndex = 10;
            this.lvFeatureInfo.UseCompatibleStateImageBehavior = false;
            // 
            // tspMain
            // 
            this.tspMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscboLayers,
            this.tsbPreviewProp,
            this.tsbPreviewGeo,
            this.tsbPreviewAll,
            this.toolStripSeparator1,
            this.tsbExportProp,
            this.tsbExportGeo,
            this.tsbExportAll});
            this.tspMain.Location = new System.Drawing.Point(3, 0);
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(292, 25);
            this.tspMain.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(59, 22);
            this.toolStripLabel1.Text = "选择图层:";
            // 
            // tscboLayers
            // 
            this.tscboLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscboLayers.Name = "tscboLayers";
            this.tscboLayers.Size = new System.Drawing.Size(121, 25);
            // 
            // tsbPreviewProp
            // 
            this.tsbPreviewProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreviewProp.Image = Resbmp.PrintPreviewAttribute;
            this.tsbPreviewProp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPreviewProp.Name = "tsbPreviewProp";
            this.tsbPreviewProp.Size = new System.Drawing.Size(23, 22);
            this.tsbPreviewProp.Text = "打印预览属性";
            this.tsbPreviewProp.Click += new System.EventHandler(this.tsbPreviewProp_Click);
            // 
            // tsbPreviewGeo
            // 
            this.tsbPreviewGeo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreviewGeo.Image = Resbmp.PrintPreviewFeature;
            this.tsbPreviewGeo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPreviewGeo.Name = "tsbPreviewGeo";
            this.tsbPreviewGeo.Size = new System.Drawing.Size(23, 22);
            this.tsbPreviewGeo.Text = "打印预览图元";
            this.tsbPreviewGeo.Visible = false;
            this.tsbPreviewGeo.Click += new System.EventHandler(this.tsbPreviewGeo_Click);
            // 
            // tsbPreviewAll
            // 
            this.tsbPreviewAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreviewAll.Image = Resbmp.PrintPreviewAttributeAndFeature;
            this.tsbPreviewAll.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPreviewAll.Name = "tsbPreviewAll";
            this.tsbPreviewAll.Size = new System.Drawing.Size(23, 22);
            this.tsbPreviewAll.Text = "打印预览图元和属性";
            this.tsbPreviewAll.Click += new System.EventHandler(this.tsbPreviewAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExportProp
            // 
            this.tsbExportProp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportProp.Image = Resbmp.ExportAttri;
            this.tsbExportProp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExportProp.Name = "tsbExportProp";
            this.tsbExportProp.Size = new System.Drawing.Size(23, 22);
            this.tsbExportProp.Text = "导出属性";
            this.tsbExportProp.Click += new System.EventHandler(this.tsbExportProp_Click);
            // 
            // tsbExportGeo
            // 
            this.tsbExportGeo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportGeo.Image = Resbmp.ExportFeature;
            this.tsbExportGeo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExportGeo.Name = "tsbExportGeo";
            this.tsbExportGeo.Size = new System.Drawing.Size(23, 22);
            this.tsbExportGeo.Text = "导出图元";
            this.tsbExportGeo.Visible = false;
            this.tsbExportGeo.Click += new System.EventHandler(this.tsbExportGeo_Click);
            // 
            // tsbExportAll
            // 
            this.tsbExportAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportAll.Image = Resbmp.ExportAttriAndFea;
            this.tsbExportAll.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbExportAll.Name = "tsbExportAll";
            this.tsbExportAll.Size = new System.Drawing.Size(23, 22);
            this.tsbExportAll.Text = "导出图元和属性";
            this.tsbExportAll.Click += new System.EventHandler(this.tsbExportAll_Click);
            // 
            // frmIdentify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 349);
            this.Controls.Add(this.toolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmIdentify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图元信息查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIdentify_FormClosing);
            this.Load += new System.EventHandler(this.frmIdentify_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.RightButton.ResumeLayout(false);
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip tspMain;
        private System.Windows.Forms.ToolStripButton tsbPreviewProp;
        private System.Windows.Forms.ToolStripButton tsbPreviewGeo;
        private System.Windows.Forms.ToolStripButton tsbPreviewAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExportProp;
        private System.Windows.Forms.ToolStripButton tsbExportGeo;
        private System.Windows.Forms.ToolStripButton tsbExportAll;
        private System.Windows.Forms.TreeView treeFeatureInfo;
        private System.Windows.Forms.ListView lvFeatureInfo;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscboLayers;
        private System.Windows.Forms.ContextMenuStrip RightButton;
        private System.Windows.Forms.ToolStripMenuItem tlmZoomToFeature;
        private System.Windows.Forms.ToolStripMenuItem tlmPrintPreviewFeature;
        private System.Windows.Forms.ToolStripMenuItem tlmPrintPreviewFeatureAndAttribute;
        private System.Windows.Forms.ToolStripMenuItem tlmExportFeature;
        private System.Windows.Forms.ToolStripMenuItem tlmExportAttribute;
        private System.Windows.Forms.ToolStripMenuItem tlmExportFeatureAndAttribute;
        private System.Windows.Forms.ToolStripMenuItem tlmPrintAttribute;
    }
}
