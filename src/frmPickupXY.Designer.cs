namespace IXVOTEC.MSRP.BaseMapOperator
{
    partial class frmPickupXY
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblX = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.Y坐标 = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(37, 23);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(35, 12);
            this.lblX.TabIndex = 0;
            this.lblX.Text = "X坐标";
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(78, 20);
            this.txtX.Name = "txtX";
            this.txtX.ReadOnly = true;
            this.txtX.Size = new System.Drawing.Size(96, 21);
            this.txtX.TabIndex = 1;
            this.txtX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtX_MouseDown);
            // 
            // Y坐标
            // 
            this.Y坐标.AutoSize = true;
            this.Y坐标.Location = new System.Drawing.Point(37, 58);
            this.Y坐标.Name = "Y坐标";
            this.Y坐标.Size = new System.Drawing.Size(35, 12);
            this.Y坐标.TabIndex = 0;
            this.Y坐标.Text = "Y坐标";
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(78, 55);
            this.txtY.Name = "txtY";
            this.txtY.ReadOnly = true;
            this.txtY.Size = new System.Drawing.Size(96, 21);
            this.txtY.TabIndex = 1;
            this.txtY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtY_MouseDown);
            // 
            // frmPickupXY
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 107);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.Y坐标);
            this.Controls.Add(this.lblX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPickupXY";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "提取坐标点";
            this.Load += new System.EventHandler(this.frmPickupXY_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label Y坐标;
        private System.Windows.Forms.TextBox txtY;
    }
}
