namespace Formatic.UserInterface
{
    partial class DimensionsNewTempUI
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtBackWidth = new System.Windows.Forms.TextBox();
            this.txtSpineWidth = new System.Windows.Forms.TextBox();
            this.lblBackWidth = new System.Windows.Forms.Label();
            this.lblSpineWidth = new System.Windows.Forms.Label();
            this.pnlImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBackWidth
            // 
            this.txtBackWidth.Location = new System.Drawing.Point(218, 342);
            this.txtBackWidth.Name = "txtBackWidth";
            this.txtBackWidth.Size = new System.Drawing.Size(47, 20);
            this.txtBackWidth.TabIndex = 1;
            this.txtBackWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBackWidth.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // txtSpineWidth
            // 
            this.txtSpineWidth.Location = new System.Drawing.Point(323, 360);
            this.txtSpineWidth.Name = "txtSpineWidth";
            this.txtSpineWidth.Size = new System.Drawing.Size(47, 20);
            this.txtSpineWidth.TabIndex = 2;
            this.txtSpineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSpineWidth.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.lblBackWidth);
            this.pnlImage.Controls.Add(this.lblSpineWidth);
            this.pnlImage.Controls.Add(this.txtBackWidth);
            this.pnlImage.Controls.Add(this.txtSpineWidth);
            // 
            // lblBackWidth
            // 
            this.lblBackWidth.AutoSize = true;
            this.lblBackWidth.Location = new System.Drawing.Point(218, 326);
            this.lblBackWidth.Name = "lblBackWidth";
            this.lblBackWidth.TabIndex = 22;
            this.lblBackWidth.Text = "Back";
            // 
            // lblSpineWidth
            // 
            this.lblSpineWidth.AutoSize = true;
            this.lblSpineWidth.Location = new System.Drawing.Point(323, 344);
            this.lblSpineWidth.Name = "lblSpineWidth";
            this.lblSpineWidth.TabIndex = 23;
            this.lblSpineWidth.Text = "Spine";
            // 
            // DimensionsNewTempUI
            // 
            this.lblFrontWidth.Text = "Front";
            this.Name = "DimensionsNewTempUI";
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblBackWidth;
        private System.Windows.Forms.Label lblSpineWidth;
        private System.Windows.Forms.TextBox txtBackWidth;
        private System.Windows.Forms.TextBox txtSpineWidth;
    }
}
