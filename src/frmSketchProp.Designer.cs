namespace IXVOTEC.MSRP.BaseMapOperator
{
    partial class frmSketchProp
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvwAllFeature = new System.Windows.Forms.TreeView();
            this.lvwProperty = new System.Windows.Forms.ListView();
            this.clmIdx = new System.Windows.Forms.ColumnHeader();
            this.clmX = new System.Windows.Forms.ColumnHeader();
            this.clmY = new System.Windows.Forms.ColumnHeader();
            this.clmZ = new System.Windows.Forms.ColumnHeader();
            this.clmLength = new System.Windows.Forms.ColumnHeader();
            this.clmAzimuth = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbZoomToFeature = new System.Windows.Forms.ToolStripButton();
            this.tsbExportProp = new System.Windows.Forms.ToolStripButton();
            this.tsbExportFeat = new System.Windows.Forms.ToolStripButton();
            this.tsbExportFeatAndProp = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(463, 386);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(463, 411);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvwAllFeature);
            this.splitContainer1.Panel2.Controls.Add(this.lvwProperty);
            this.splitContainer1.Size = new System.Drawing.Size(463, 386);
            this.splitContainer1.SplitterDistance = 154;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvwAllFeature
            // 
            this.tvwAllFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwAllFeature.Location = new System.Drawing.Point(0, 0);
            this.tvwAllFeature.Name = "tvwAllFeature";
            this.tvwAllFeature.Size = new System.Drawing.Size(154, 386);
            this.tvwAllFeature.TabIndex = 1;
            this.tvwAllFeature.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwAllFeature_AfterSelect);
            // 
            // lvwProperty
            // 
            this.lvwProperty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmIdx,
            this.clmX,
            this.clmY,
            this.clmZ,
            this.clmLength,
            this.clmAzimuth});
            this.lvwProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwProperty.FullRowSelect = true;
            this.lvwProperty.GridLines = true;
            this.lvwProperty.Location = new System.Drawing.Point(0, 0);
            this.lvwProperty.MultiSelect = false;
            this.lvwProperty.Name = "lvwProperty";
            this.lvwProperty.Size = new System.Drawing.Size(305, 386);
            this.lvwProperty.TabIndex = 0;
            this.lvwProperty.UseCompatibleStateImageBehavior = false;
            this.lvwProperty.View = System.Windows.Forms.View.Details;
            this.lvwProperty.SelectedIndexChanged += new System.EventHandler(this.lvwProperty_SelectedIndexChanged);
            // 
            // clmIdx
            // 
            this.clmIdx.Text = "序号";
            this.clmIdx.Width = 50;
            // 
            // clmX
            // 
            this.clmX.Text = "X";
            this.clmX.Width = 90;
            // 
            // clmY
            // 
            this.clmY.Text = "Y";
            this.clmY.Width = 80;
            // 
            // clmZ
            // 
            this.clmZ.Text = "Z";
            this.clmZ.Width = 80;
            // 
            // clmLength
            // 
            this.clmLength.Text = "距离上一点";
            this.clmLength.Width = 80;
            // 
            // clmAzimuth
            // 
            this.clmAzimuth.Text = "方位角";
            this.clmAzimuth.Width = 80;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZoomToFeature,
            this.tsbExportProp,
            this.tsbExportFeat,
            this.tsbExportFeatAndProp});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(347, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbZoomToFeature
            // 
            this.tsbZoomToFeature.Image = Resbmp.Select24Ico;
            this.tsbZoomToFeature.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbZoomToFeature.Name = "tsbZoomToFeature";
            this.tsbZoomToFeature.Size = new System.Drawing.Size(49, 22);
            this.tsbZoomToFeature.Text = "定位";
            this.tsbZoomToFeature.ToolTipText = "定位到图元";
            this.tsbZoomToFeature.Click += new System.EventHandler(this.tsbZoomToFeature_Click);
            // 
            // tsbExportProp
            // 
            this.tsbExportProp.Image = Resbmp.ExportAttri;
            this.tsbExportProp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExportProp.Name = "tsbExportProp";
            this.tsbExportProp.Size = new System.Drawing.Size(73, 22);
            this.tsbExportProp.Text = "导出属性";
            this.tsbExportProp.Click += new System.EventHandler(this.tsbExportProp_Click);
            // 
            // tsbExportFeat
            // 
            this.tsbExportFeat.Image = Resbmp.ExportFeature;
            this.tsbExportFeat.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExportFeat.Name = "tsbExportFeat";
            this.tsbExportFeat.Size = new System.Drawing.Size(73, 22);
            this.tsbExportFeat.Text = "导出图元";
            this.tsbExportFeat.Visible = false;
            this.tsbExportFeat.Click += new System.EventHandler(this.tsbExportFeat_Click);
            // 
            // tsbExportFeatAndProp
            // 
            this.tsbExportFeatAndProp.Image = Resbmp.ExportAttriAndFea;
            this.tsbExportFeatAndProp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExportFeatAndProp.Name = "tsbExportFeatAndProp";
            this.tsbExportFeatAndProp.Size = new System.Drawing.Size(109, 22);
            this.tsbExportFeatAndProp.Text = "导出图元和属性";
            this.tsbExportFeatAndProp.Click += new System.EventHandler(this.tsbExportFeatAndProp_Click);
            // 
            // frmSketchProp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 411);
            this.Controls.Add(this.toolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmSketchProp";
            this.ShowIcon = false;
            this.Text = "几何属性";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSketchProp_FormClosing);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvwAllFeature;
        private System.Windows.Forms.ListView lvwProperty;
        private System.Windows.Forms.ColumnHeader clmIdx;
        private System.Windows.Forms.ColumnHeader clmX;
        private System.Windows.Forms.ColumnHeader clmY;
        private System.Windows.Forms.ColumnHeader clmZ;
        private System.Windows.Forms.ColumnHeader clmLength;
        private System.Windows.Forms.ColumnHeader clmAzimuth;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbZoomToFeature;
        private System.Windows.Forms.ToolStripButton tsbExportProp;
        private System.Windows.Forms.ToolStripButton tsbExportFeat;
        private System.Windows.Forms.ToolStripButton tsbExportFeatAndProp;
    }
}
