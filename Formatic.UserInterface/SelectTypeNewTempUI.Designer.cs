namespace Formatic.UserInterface
{
    partial class SelectTypeNewTempUI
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
            this.pnlPage = new System.Windows.Forms.Panel();
            this.chkType1a = new System.Windows.Forms.CheckBox();
            this.chkType1b = new System.Windows.Forms.CheckBox();
            this.chkType2a = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.Controls.Add(this.chkType1a);
            this.pnlPage.Controls.Add(this.chkType1b);
            this.pnlPage.Controls.Add(this.chkType2a);
            this.pnlPage.Controls.Add(this.btnNext);
            this.pnlPage.Controls.Add(this.btnCancel);
            this.pnlPage.Location = new System.Drawing.Point(40, 40);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(814, 504);
            this.pnlPage.TabIndex = 0;
            // 
            // chkType1a
            // 
            this.chkType1a.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkType1a.AutoCheck = false;
            this.chkType1a.Location = new System.Drawing.Point(40, 60);
            this.chkType1a.Name = "chkType1a";
            this.chkType1a.Size = new System.Drawing.Size(220, 160);
            this.chkType1a.TabIndex = 0;
            this.chkType1a.Text = "Type 1A\r\nBook cover";
            this.chkType1a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkType1a.UseVisualStyleBackColor = true;
            this.chkType1a.Click += new System.EventHandler(this.chkType_Click);
            // 
            // chkType1b
            // 
            this.chkType1b.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkType1b.AutoCheck = false;
            this.chkType1b.Location = new System.Drawing.Point(296, 60);
            this.chkType1b.Name = "chkType1b";
            this.chkType1b.Size = new System.Drawing.Size(220, 160);
            this.chkType1b.TabIndex = 1;
            this.chkType1b.Text = "Type 1B\r\nBook cover with a window";
            this.chkType1b.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkType1b.UseVisualStyleBackColor = true;
            this.chkType1b.Click += new System.EventHandler(this.chkType_Click);
            // 
            // chkType2a
            // 
            this.chkType2a.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkType2a.AutoCheck = false;
            this.chkType2a.Location = new System.Drawing.Point(552, 60);
            this.chkType2a.Name = "chkType2a";
            this.chkType2a.Size = new System.Drawing.Size(220, 160);
            this.chkType2a.TabIndex = 2;
            this.chkType2a.Text = "Type 2A\r\nSingle-sided cover";
            this.chkType2a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkType2a.UseVisualStyleBackColor = true;
            this.chkType2a.Click += new System.EventHandler(this.chkType_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(624, 470);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 22);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(723, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SelectTypeNewTempUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.pnlPage);
            this.Name = "SelectTypeNewTempUI";
            this.Size = new System.Drawing.Size(900, 600);
            this.pnlPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlPage;
        internal System.Windows.Forms.CheckBox chkType1a;
        private System.Windows.Forms.CheckBox chkType1b;
        private System.Windows.Forms.CheckBox chkType2a;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
    }
}
