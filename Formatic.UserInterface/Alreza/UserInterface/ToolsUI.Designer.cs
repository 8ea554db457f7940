namespace Alreza.UserInterface
{
    partial class ToolsUI
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTopLabel;
        private System.Windows.Forms.TableLayoutPanel tblLeft;
        private System.Windows.Forms.Panel pnlControlArea;
        private CustomButton btnSettings;
        private CustomButton btnUpdates;
        private CustomButton btnAbout;
        private CustomButton btnManageTemp;
        private CustomButton btnCalibrate;
        private CustomButton btnService;
        private CustomButton btnServiceMenu;
        private System.Windows.Forms.Label lblSettingsTitle;
        private CustomButton btnAlrezaWebsite;
        private CustomButton btnNewTemp;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTopLabel = new System.Windows.Forms.Panel();
            this.lblSettingsTitle = new System.Windows.Forms.Label();
            this.tblLeft = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.btnNewTemp = new Formatic.UserInterface.CustomButton();
            this.btnServiceMenu = new Formatic.UserInterface.CustomButton();
            this.btnAbout = new Formatic.UserInterface.CustomButton();
            this.btnManageTemp = new Formatic.UserInterface.CustomButton();
            this.btnCalibrate = new Formatic.UserInterface.CustomButton();
            this.btnService = new Formatic.UserInterface.CustomButton();
            this.btnUpdates = new Formatic.UserInterface.CustomButton();
            this.btnSettings = new Formatic.UserInterface.CustomButton();
            this.btnAlrezaWebsite = new Formatic.UserInterface.CustomButton();
            this.tblMain.SuspendLayout();
            this.pnlTopLabel.SuspendLayout();
            this.tblLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pnlTopLabel, 1, 0);
            this.tblMain.Controls.Add(this.tblLeft, 0, 0);
            this.tblMain.Controls.Add(this.pnlControlArea, 1, 1);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 3;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMain.Size = new System.Drawing.Size(788, 436);
            this.tblMain.TabIndex = 0;
            // 
            // pnlTopLabel
            // 
            this.pnlTopLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
            this.pnlTopLabel.Controls.Add(this.lblSettingsTitle);
            this.pnlTopLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopLabel.ForeColor = System.Drawing.Color.Navy;
            this.pnlTopLabel.Location = new System.Drawing.Point(200, 0);
            this.pnlTopLabel.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTopLabel.Name = "pnlTopLabel";
            this.pnlTopLabel.Size = new System.Drawing.Size(588, 40);
            this.pnlTopLabel.TabIndex = 0;
            // 
            // lblSettingsTitle
            // 
            this.lblSettingsTitle.AutoSize = true;
            this.lblSettingsTitle.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(64)))), ((int)(((byte)(122)))));
            this.lblSettingsTitle.Location = new System.Drawing.Point(21, 12);
            this.lblSettingsTitle.Name = "lblSettingsTitle";
            this.lblSettingsTitle.Size = new System.Drawing.Size(135, 18);
            this.lblSettingsTitle.TabIndex = 0;
            this.lblSettingsTitle.Text = "Adjust Settings";
            // 
            // tblLeft
            // 
            this.tblLeft.ColumnCount = 1;
            this.tblLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLeft.Controls.Add(this.btnNewTemp, 0, 8);
            this.tblLeft.Controls.Add(this.btnServiceMenu, 0, 5);
            this.tblLeft.Controls.Add(this.btnAbout, 0, 6);
            this.tblLeft.Controls.Add(this.btnManageTemp, 0, 4);
            this.tblLeft.Controls.Add(this.btnCalibrate, 0, 3);
            this.tblLeft.Controls.Add(this.btnService, 0, 2);
            this.tblLeft.Controls.Add(this.btnUpdates, 0, 9);
            this.tblLeft.Controls.Add(this.btnSettings, 0, 0);
            this.tblLeft.Controls.Add(this.btnAlrezaWebsite, 0, 0);
            this.tblLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblLeft.Location = new System.Drawing.Point(0, 0);
            this.tblLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tblLeft.Name = "tblLeft";
            this.tblLeft.RowCount = 10;
            this.tblMain.SetRowSpan(this.tblLeft, 2);
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLeft.Size = new System.Drawing.Size(200, 413);
            this.tblLeft.TabIndex = 1;
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(203, 43);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(582, 370);
            this.pnlControlArea.TabIndex = 2;
            // 
            // btnNewTemp
            // 
            this.btnNewTemp.ButtonText = "Create new template";
            this.btnNewTemp.Checked = false;
            this.btnNewTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNewTemp.Location = new System.Drawing.Point(0, 320);
            this.btnNewTemp.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewTemp.Name = "btnNewTemp";
            this.btnNewTemp.Size = new System.Drawing.Size(200, 40);
            this.btnNewTemp.TabIndex = 17;
            this.btnNewTemp.Visible = false;
            // 
            // btnServiceMenu
            // 
            this.btnServiceMenu.ButtonText = "Service Menu";
            this.btnServiceMenu.Checked = false;
            this.btnServiceMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnServiceMenu.Location = new System.Drawing.Point(0, 200);
            this.btnServiceMenu.Margin = new System.Windows.Forms.Padding(0);
            this.btnServiceMenu.Name = "btnServiceMenu";
            this.btnServiceMenu.Size = new System.Drawing.Size(200, 40);
            this.btnServiceMenu.TabIndex = 15;
            this.btnServiceMenu.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnServiceMenu_Clicked);
            // 
            // btnAbout
            // 
            this.btnAbout.ButtonText = "About FOILfast TT Printer";
            this.btnAbout.Checked = false;
            this.btnAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAbout.Location = new System.Drawing.Point(0, 240);
            this.btnAbout.Margin = new System.Windows.Forms.Padding(0);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(200, 40);
            this.btnAbout.TabIndex = 14;
            this.btnAbout.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnAbout_Clicked);
            // 
            // btnManageTemp
            // 
            this.btnManageTemp.ButtonText = "Manage templates";
            this.btnManageTemp.Checked = false;
            this.btnManageTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnManageTemp.Location = new System.Drawing.Point(0, 160);
            this.btnManageTemp.Margin = new System.Windows.Forms.Padding(0);
            this.btnManageTemp.Name = "btnManageTemp";
            this.btnManageTemp.Size = new System.Drawing.Size(200, 40);
            this.btnManageTemp.TabIndex = 13;
            this.btnManageTemp.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnManageTemp_Clicked);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.ButtonText = "Testing and Calibration";
            this.btnCalibrate.Checked = false;
            this.btnCalibrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCalibrate.Location = new System.Drawing.Point(0, 120);
            this.btnCalibrate.Margin = new System.Windows.Forms.Padding(0);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(200, 40);
            this.btnCalibrate.TabIndex = 11;
            this.btnCalibrate.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnCalibrate_Clicked);
            // 
            // btnService
            // 
            this.btnService.ButtonText = "Request for Service";
            this.btnService.Checked = false;
            this.btnService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnService.Location = new System.Drawing.Point(0, 80);
            this.btnService.Margin = new System.Windows.Forms.Padding(0);
            this.btnService.Name = "btnService";
            this.btnService.Size = new System.Drawing.Size(200, 40);
            this.btnService.TabIndex = 10;
            this.btnService.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnService_Clicked);
            // 
            // btnUpdates
            // 
            this.btnUpdates.ButtonText = "Check for updates";
            this.btnUpdates.Checked = false;
            this.btnUpdates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUpdates.Location = new System.Drawing.Point(0, 360);
            this.btnUpdates.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new System.Drawing.Size(200, 53);
            this.btnUpdates.TabIndex = 9;
            this.btnUpdates.Visible = false;
            this.btnUpdates.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnUpdates_Clicked);
            // 
            // btnSettings
            // 
            this.btnSettings.ButtonText = "Settings";
            this.btnSettings.Checked = false;
            this.btnSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSettings.Location = new System.Drawing.Point(0, 0);
            this.btnSettings.Margin = new System.Windows.Forms.Padding(0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(200, 40);
            this.btnSettings.TabIndex = 7;
            this.btnSettings.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnSettings_Clicked);
            // 
            // btnAlrezaWebsite
            // 
            this.btnAlrezaWebsite.ButtonText = "Alreza Website";
            this.btnAlrezaWebsite.Checked = false;
            this.btnAlrezaWebsite.Location = new System.Drawing.Point(3, 43);
            this.btnAlrezaWebsite.Name = "btnAlrezaWebsite";
            this.btnAlrezaWebsite.Size = new System.Drawing.Size(194, 34);
            this.btnAlrezaWebsite.TabIndex = 16;
            this.btnAlrezaWebsite.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnAlrezaWebsite_Clicked);
            // 
            // ToolsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tblMain);
            this.Name = "ToolsUI";
            this.Size = new System.Drawing.Size(788, 436);
            this.tblMain.ResumeLayout(false);
            this.pnlTopLabel.ResumeLayout(false);
            this.pnlTopLabel.PerformLayout();
            this.tblLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
