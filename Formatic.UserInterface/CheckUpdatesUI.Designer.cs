namespace Formatic.UserInterface
{
    partial class CheckUpdatesUI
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
            this.btnUpdateFirmware = new System.Windows.Forms.Button();
            this.btnUpdateSoftware = new System.Windows.Forms.Button();
            this.lblVersionCurrentConst = new System.Windows.Forms.Label();
            this.lblVersionAvailableConst = new System.Windows.Forms.Label();
            this.lblVersionCurrentSW = new System.Windows.Forms.Label();
            this.lblVersionAvailable = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblStatusLine = new System.Windows.Forms.Label();
            this.barUpdateProgress = new System.Windows.Forms.ProgressBar();
            this.lblVersionAvailable2 = new System.Windows.Forms.Label();
            this.lblVersionCurrentFW = new System.Windows.Forms.Label();
            this.lblVersionAvailableConst2 = new System.Windows.Forms.Label();
            this.lblCurrentVersionFirmware = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpdateFirmware
            // 
            this.btnUpdateFirmware.BackColor = System.Drawing.SystemColors.Control;
            this.btnUpdateFirmware.Enabled = false;
            this.btnUpdateFirmware.Location = new System.Drawing.Point(51, 205);
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.Size = new System.Drawing.Size(200, 25);
            this.btnUpdateFirmware.TabIndex = 3;
            this.btnUpdateFirmware.Text = "Update printer firmware";
            this.btnUpdateFirmware.UseVisualStyleBackColor = false;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // btnUpdateSoftware
            // 
            this.btnUpdateSoftware.BackColor = System.Drawing.SystemColors.Control;
            this.btnUpdateSoftware.Enabled = false;
            this.btnUpdateSoftware.Location = new System.Drawing.Point(51, 268);
            this.btnUpdateSoftware.Name = "btnUpdateSoftware";
            this.btnUpdateSoftware.Size = new System.Drawing.Size(200, 25);
            this.btnUpdateSoftware.TabIndex = 2;
            this.btnUpdateSoftware.Text = "Update UniFoilPrinter PC tool";
            this.btnUpdateSoftware.UseVisualStyleBackColor = false;
            this.btnUpdateSoftware.Click += new System.EventHandler(this.btnUpdateSoftware_Click);
            // 
            // lblVersionCurrentConst
            // 
            this.lblVersionCurrentConst.AutoSize = true;
            this.lblVersionCurrentConst.Location = new System.Drawing.Point(290, 267);
            this.lblVersionCurrentConst.Name = "lblVersionCurrentConst";
            this.lblVersionCurrentConst.Size = new System.Drawing.Size(82, 13);
            this.lblVersionCurrentConst.TabIndex = 8;
            this.lblVersionCurrentConst.Text = "Current Version:";
            // 
            // lblVersionAvailableConst
            // 
            this.lblVersionAvailableConst.AutoSize = true;
            this.lblVersionAvailableConst.Location = new System.Drawing.Point(290, 284);
            this.lblVersionAvailableConst.Name = "lblVersionAvailableConst";
            this.lblVersionAvailableConst.Size = new System.Drawing.Size(129, 13);
            this.lblVersionAvailableConst.TabIndex = 9;
            this.lblVersionAvailableConst.Text = "Available Update Version:";
            // 
            // lblVersionCurrentSW
            // 
            this.lblVersionCurrentSW.AutoSize = true;
            this.lblVersionCurrentSW.Location = new System.Drawing.Point(425, 267);
            this.lblVersionCurrentSW.Name = "lblVersionCurrentSW";
            this.lblVersionCurrentSW.Size = new System.Drawing.Size(53, 13);
            this.lblVersionCurrentSW.TabIndex = 10;
            this.lblVersionCurrentSW.Text = "Unknown";
            // 
            // lblVersionAvailable
            // 
            this.lblVersionAvailable.AutoSize = true;
            this.lblVersionAvailable.Location = new System.Drawing.Point(425, 284);
            this.lblVersionAvailable.Name = "lblVersionAvailable";
            this.lblVersionAvailable.Size = new System.Drawing.Size(53, 13);
            this.lblVersionAvailable.TabIndex = 11;
            this.lblVersionAvailable.Text = "Unknown";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lblVersionAvailable2);
            this.panel1.Controls.Add(this.lblVersionCurrentFW);
            this.panel1.Controls.Add(this.lblVersionAvailableConst2);
            this.panel1.Controls.Add(this.lblCurrentVersionFirmware);
            this.panel1.Controls.Add(this.lblVersionAvailable);
            this.panel1.Controls.Add(this.lblVersionCurrentSW);
            this.panel1.Controls.Add(this.btnUpdateSoftware);
            this.panel1.Controls.Add(this.lblVersionAvailableConst);
            this.panel1.Controls.Add(this.btnUpdateFirmware);
            this.panel1.Controls.Add(this.lblVersionCurrentConst);
            this.panel1.Location = new System.Drawing.Point(6, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 355);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.lblStatusLine);
            this.panel2.Controls.Add(this.barUpdateProgress);
            this.panel2.Location = new System.Drawing.Point(49, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(579, 110);
            this.panel2.TabIndex = 17;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(21, 73);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 23);
            this.btnSearch.TabIndex = 18;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblStatusLine
            // 
            this.lblStatusLine.AutoSize = true;
            this.lblStatusLine.Location = new System.Drawing.Point(20, 14);
            this.lblStatusLine.Name = "lblStatusLine";
            this.lblStatusLine.Size = new System.Drawing.Size(62, 13);
            this.lblStatusLine.TabIndex = 1;
            this.lblStatusLine.Text = "[Status line]";
            // 
            // barUpdateProgress
            // 
            this.barUpdateProgress.ForeColor = System.Drawing.Color.DarkOrange;
            this.barUpdateProgress.Location = new System.Drawing.Point(22, 40);
            this.barUpdateProgress.Name = "barUpdateProgress";
            this.barUpdateProgress.Size = new System.Drawing.Size(505, 26);
            this.barUpdateProgress.TabIndex = 0;
            // 
            // lblVersionAvailable2
            // 
            this.lblVersionAvailable2.AutoSize = true;
            this.lblVersionAvailable2.Location = new System.Drawing.Point(425, 221);
            this.lblVersionAvailable2.Name = "lblVersionAvailable2";
            this.lblVersionAvailable2.Size = new System.Drawing.Size(53, 13);
            this.lblVersionAvailable2.TabIndex = 16;
            this.lblVersionAvailable2.Text = "Unknown";
            // 
            // lblVersionCurrentFW
            // 
            this.lblVersionCurrentFW.AutoSize = true;
            this.lblVersionCurrentFW.Location = new System.Drawing.Point(425, 204);
            this.lblVersionCurrentFW.Name = "lblVersionCurrentFW";
            this.lblVersionCurrentFW.Size = new System.Drawing.Size(53, 13);
            this.lblVersionCurrentFW.TabIndex = 15;
            this.lblVersionCurrentFW.Text = "Unknown";
            // 
            // lblVersionAvailableConst2
            // 
            this.lblVersionAvailableConst2.AutoSize = true;
            this.lblVersionAvailableConst2.Location = new System.Drawing.Point(290, 221);
            this.lblVersionAvailableConst2.Name = "lblVersionAvailableConst2";
            this.lblVersionAvailableConst2.Size = new System.Drawing.Size(129, 13);
            this.lblVersionAvailableConst2.TabIndex = 14;
            this.lblVersionAvailableConst2.Text = "Available Update Version:";
            // 
            // lblCurrentVersionFirmware
            // 
            this.lblCurrentVersionFirmware.AutoSize = true;
            this.lblCurrentVersionFirmware.Location = new System.Drawing.Point(290, 204);
            this.lblCurrentVersionFirmware.Name = "lblCurrentVersionFirmware";
            this.lblCurrentVersionFirmware.Size = new System.Drawing.Size(82, 13);
            this.lblCurrentVersionFirmware.TabIndex = 13;
            this.lblCurrentVersionFirmware.Text = "Current Version:";
            // 
            // CheckUpdatesUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.panel1);
            this.Name = "CheckUpdatesUI";
            this.Size = new System.Drawing.Size(788, 436);
            this.Load += new System.EventHandler(this.CheckUpdatesUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnUpdateFirmware;
        private System.Windows.Forms.Button btnUpdateSoftware;
        private System.Windows.Forms.Label lblVersionCurrentConst;
        private System.Windows.Forms.Label lblVersionAvailableConst;
        private System.Windows.Forms.Label lblVersionCurrentSW;
        private System.Windows.Forms.Label lblVersionAvailable;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblVersionAvailable2;
        private System.Windows.Forms.Label lblVersionCurrentFW;
        private System.Windows.Forms.Label lblVersionAvailableConst2;
        private System.Windows.Forms.Label lblCurrentVersionFirmware;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblStatusLine;
        private System.Windows.Forms.ProgressBar barUpdateProgress;
    }
}
