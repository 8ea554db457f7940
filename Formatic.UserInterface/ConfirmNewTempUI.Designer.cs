namespace Formatic.UserInterface
{
    partial class ConfirmNewTempUI
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblBackWidth = new System.Windows.Forms.Label();
            this.lblSpineWidth = new System.Windows.Forms.Label();
            this.pnlImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBackWidth
            // 
            this.lblBackWidth.AutoSize = true;
            this.lblBackWidth.Location = new System.Drawing.Point(218, 302);
            this.lblBackWidth.Name = "lblBackWidth";
            this.lblBackWidth.Size = new System.Drawing.Size(35, 13);
            this.lblBackWidth.TabIndex = 12;
            this.lblBackWidth.Text = "label1";
            // 
            // lblSpineWidth
            // 
            this.lblSpineWidth.AutoSize = true;
            this.lblSpineWidth.Location = new System.Drawing.Point(323, 320);
            this.lblSpineWidth.Name = "lblSpineWidth";
            this.lblSpineWidth.Size = new System.Drawing.Size(35, 13);
            this.lblSpineWidth.TabIndex = 13;
            this.lblSpineWidth.Text = "label1";
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.lblBackWidth);
            this.pnlImage.Controls.Add(this.lblSpineWidth);
            // 
            // ConfirmNewTempUI
            // 
            this.Name = "ConfirmNewTempUI";
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblBackWidth;
        private System.Windows.Forms.Label lblSpineWidth;
    }
}
