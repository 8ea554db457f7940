namespace Formatic.UserInterface
{
    partial class DimensionsSingleSidedNewTempUI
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlImage = new System.Windows.Forms.Panel();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtFrontWidth = new System.Windows.Forms.TextBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblFrontWidth = new System.Windows.Forms.Label();
            this.pnlImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.White;
            this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlImage.Controls.Add(this.lblLength);
            this.pnlImage.Controls.Add(this.lblFrontWidth);
            this.pnlImage.Controls.Add(this.txtLength);
            this.pnlImage.Controls.Add(this.txtFrontWidth);
            this.pnlImage.Controls.Add(this.btnBack);
            this.pnlImage.Controls.Add(this.btnNext);
            this.pnlImage.Controls.Add(this.btnCancel);
            this.pnlImage.Location = new System.Drawing.Point(40, 40);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(814, 504);
            this.pnlImage.TabIndex = 0;
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(95, 183);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(47, 20);
            this.txtLength.TabIndex = 0;
            this.txtLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLength.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // txtFrontWidth
            // 
            this.txtFrontWidth.Location = new System.Drawing.Point(432, 342);
            this.txtFrontWidth.Name = "txtFrontWidth";
            this.txtFrontWidth.Size = new System.Drawing.Size(47, 20);
            this.txtFrontWidth.TabIndex = 3;
            this.txtFrontWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrontWidth.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(543, 470);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 22);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(624, 470);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 22);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(723, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(95, 167);
            this.lblLength.Name = "lblLength";
            this.lblLength.TabIndex = 20;
            this.lblLength.Text = "Length";
            // 
            // lblFrontWidth
            // 
            this.lblFrontWidth.AutoSize = true;
            this.lblFrontWidth.Location = new System.Drawing.Point(432, 326);
            this.lblFrontWidth.Name = "lblFrontWidth";
            this.lblFrontWidth.TabIndex = 21;
            this.lblFrontWidth.Text = "Width";
            // 
            // DimensionsSingleSidedNewTempUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.pnlImage);
            this.Name = "DimensionsSingleSidedNewTempUI";
            this.Size = new System.Drawing.Size(900, 600);
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblLength;
        protected System.Windows.Forms.Label lblFrontWidth;
        internal System.Windows.Forms.Panel pnlImage;
        internal System.Windows.Forms.TextBox txtLength;
        internal System.Windows.Forms.TextBox txtFrontWidth;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
    }
}
