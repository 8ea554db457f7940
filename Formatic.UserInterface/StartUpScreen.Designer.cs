namespace Formatic.UserInterface
{
    partial class StartUpScreen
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
            this.mainTabControl = new CustomTabControl.CustomTabControl();
            this.pnlYellowBar = new System.Windows.Forms.Panel();
            this.lblYellowBar = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblPrinterStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlWelcome = new System.Windows.Forms.TableLayoutPanel();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.btnNewDesign = new System.Windows.Forms.Button();
            this.btnOpenDesign = new System.Windows.Forms.Button();
            this.btnTools = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlYellowBar.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnlWelcome.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.TabIndex = 0;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            this.mainTabControl.TabClose += new CustomTabControl.CustomTabControl.TabCloseEventHandler(this.mainTabControl_TabClose);
            // 
            // pnlYellowBar
            // 
            this.pnlYellowBar.BackColor = System.Drawing.Color.FromArgb(255, 255, 170);
            this.pnlYellowBar.Controls.Add(this.lblYellowBar);
            this.pnlYellowBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYellowBar.Name = "pnlYellowBar";
            this.pnlYellowBar.Size = new System.Drawing.Size(984, 26);
            this.pnlYellowBar.Visible = false;
            // 
            // lblYellowBar
            // 
            this.lblYellowBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblYellowBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblYellowBar.Name = "lblYellowBar";
            this.lblYellowBar.Text = "New updates are available. Click here to see them.";
            this.lblYellowBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYellowBar.Click += new System.EventHandler(this.lblYellowBar_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblPrinterStatus });
            this.statusStrip.Name = "statusStrip";
            // 
            // lblPrinterStatus
            // 
            this.lblPrinterStatus.Name = "lblPrinterStatus";
            this.lblPrinterStatus.Text = "No printer connected";
            // 
            // pnlWelcome
            // 
            this.pnlWelcome.BackColor = System.Drawing.Color.FromArgb(242, 247, 254);
            this.pnlWelcome.ColumnCount = 1;
            this.pnlWelcome.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlWelcome.Controls.Add(this.lblWelcome, 0, 0);
            this.pnlWelcome.Controls.Add(this.btnNewDesign, 0, 1);
            this.pnlWelcome.Controls.Add(this.btnOpenDesign, 0, 2);
            this.pnlWelcome.Controls.Add(this.btnTools, 0, 3);
            this.pnlWelcome.Controls.Add(this.btnHelp, 0, 4);
            this.pnlWelcome.Name = "pnlWelcome";
            this.pnlWelcome.Padding = new System.Windows.Forms.Padding(40);
            this.pnlWelcome.RowCount = 6;
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.pnlWelcome.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(16, 64, 122);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Text = "Welcome to FOILfast TT Printer";
            // 
            // btnNewDesign
            // 
            this.btnNewDesign.Name = "btnNewDesign";
            this.btnNewDesign.Size = new System.Drawing.Size(220, 40);
            this.btnNewDesign.Text = "New design";
            this.btnNewDesign.Click += new System.EventHandler(this.btnNewDesign_Click);
            // 
            // btnOpenDesign
            // 
            this.btnOpenDesign.Name = "btnOpenDesign";
            this.btnOpenDesign.Size = new System.Drawing.Size(220, 40);
            this.btnOpenDesign.Text = "Open design";
            this.btnOpenDesign.Click += new System.EventHandler(this.btnOpenDesign_Click);
            // 
            // btnTools
            // 
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(220, 40);
            this.btnTools.Text = "Tools";
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(220, 40);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // StartUpScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.pnlYellowBar);
            this.Controls.Add(this.statusStrip);
            this.Name = "StartUpScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FOILfast TT Printer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartUpScreen_FormClosing);
            this.Shown += new System.EventHandler(this.StartUpScreen_Shown);
            this.pnlYellowBar.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlWelcome.ResumeLayout(false);
            this.pnlWelcome.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal CustomTabControl.CustomTabControl mainTabControl;
        private System.Windows.Forms.Panel pnlYellowBar;
        private System.Windows.Forms.Label lblYellowBar;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblPrinterStatus;
        private System.Windows.Forms.TableLayoutPanel pnlWelcome;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Button btnNewDesign;
        private System.Windows.Forms.Button btnOpenDesign;
        private System.Windows.Forms.Button btnTools;
        private System.Windows.Forms.Button btnHelp;
    }
}
