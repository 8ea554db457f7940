namespace Formatic.UserInterface
{
    partial class AboutUI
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblSW = new System.Windows.Forms.Label();
            this.lblVersionSW = new System.Windows.Forms.Label();
            this.lblFW = new System.Windows.Forms.Label();
            this.lblVersionFW = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblProduct, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSW, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVersionSW, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFW, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblVersionFW, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(40, 40);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(20);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(683, 200);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblProduct, 2);
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "FOILfast TT Printer PC tool";
            // 
            // lblSW
            // 
            this.lblSW.AutoSize = true;
            this.lblSW.Name = "lblSW";
            this.lblSW.TabIndex = 1;
            this.lblSW.Text = "Software version:";
            // 
            // lblVersionSW
            // 
            this.lblVersionSW.AutoSize = true;
            this.lblVersionSW.Name = "lblVersionSW";
            this.lblVersionSW.TabIndex = 2;
            this.lblVersionSW.Text = "[Version]";
            // 
            // lblFW
            // 
            this.lblFW.AutoSize = true;
            this.lblFW.Name = "lblFW";
            this.lblFW.TabIndex = 3;
            this.lblFW.Text = "Printer firmware version:";
            // 
            // lblVersionFW
            // 
            this.lblVersionFW.AutoSize = true;
            this.lblVersionFW.Name = "lblVersionFW";
            this.lblVersionFW.TabIndex = 4;
            this.lblVersionFW.Text = "[Version]";
            // 
            // AboutUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AboutUI";
            this.Size = new System.Drawing.Size(769, 528);
            this.Load += new System.EventHandler(this.AboutUI_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblSW;
        private System.Windows.Forms.Label lblVersionSW;
        private System.Windows.Forms.Label lblFW;
        private System.Windows.Forms.Label lblVersionFW;
    }
}
