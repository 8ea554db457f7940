namespace Formatic.UserInterface
{
    partial class CustomizeMaterialPrintingParameters
    {
        ///<remarks>
        /// Required designer variable.
        ///</remarks>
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
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtFoilName = new System.Windows.Forms.Label();
            this.lblMaterialAndFoil = new System.Windows.Forms.Label();
            this.lblFoilName = new System.Windows.Forms.Label();
            this.txtMaterialName = new System.Windows.Forms.Label();
            this.lblMaterialName = new System.Windows.Forms.Label();
            this.pnlSoft = new System.Windows.Forms.Panel();
            this.chkUsePrintheadCalibration = new System.Windows.Forms.CheckBox();
            this.lblSoftMaterial = new System.Windows.Forms.Label();
            this.lblUsePrintheadCalibration = new System.Windows.Forms.Label();
            this.txtTempCenter = new System.Windows.Forms.NumericUpDown();
            this.txtTempAlpha = new System.Windows.Forms.NumericUpDown();
            this.lblTempCenter = new System.Windows.Forms.Label();
            this.lblTempAlpha = new System.Windows.Forms.Label();
            this.lblTorqueSpine = new System.Windows.Forms.Label();
            this.txtTorqueSpine = new System.Windows.Forms.NumericUpDown();
            this.lblSpine = new System.Windows.Forms.Label();
            this.lblSide = new System.Windows.Forms.Label();
            this.txtPrintSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblMotorSpeed = new System.Windows.Forms.Label();
            this.lblTorque = new System.Windows.Forms.Label();
            this.lblPrintSpeed = new System.Windows.Forms.Label();
            this.lblBurnTime = new System.Windows.Forms.Label();
            this.txtMotorSpeed = new System.Windows.Forms.NumericUpDown();
            this.txtTorque = new System.Windows.Forms.NumericUpDown();
            this.txtBurnTime = new System.Windows.Forms.NumericUpDown();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnAdvSettings = new System.Windows.Forms.Button();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSettingsTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMaterial = new System.Windows.Forms.Button();
            this.lstMaterials = new System.Windows.Forms.ListBox();
            this.lblMaterials = new System.Windows.Forms.Label();
            this.btnAddNewMaterial = new System.Windows.Forms.Button();
            this.lblFoil = new System.Windows.Forms.Label();
            this.lstFoils = new System.Windows.Forms.ListBox();
            this.tblLayout.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlSoft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTorqueSpine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrintSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotorSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTorque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBurnTime)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayout
            // 
            this.tblLayout.ColumnCount = 2;
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout.Controls.Add(this.panel1, 1, 1);
            this.tblLayout.Controls.Add(this.panel2, 0, 0);
            this.tblLayout.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayout.Name = "tblLayout";
            this.tblLayout.RowCount = 2;
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.Size = new System.Drawing.Size(544, 471);
            this.tblLayout.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.pnlSoft);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(275, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 429);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.txtFoilName);
            this.panel3.Controls.Add(this.lblMaterialAndFoil);
            this.panel3.Controls.Add(this.lblFoilName);
            this.panel3.Controls.Add(this.txtMaterialName);
            this.panel3.Controls.Add(this.lblMaterialName);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(266, 69);
            this.panel3.TabIndex = 12;
            // 
            // txtFoilName
            // 
            this.txtFoilName.AutoSize = true;
            this.txtFoilName.Location = new System.Drawing.Point(83, 48);
            this.txtFoilName.Name = "txtFoilName";
            this.txtFoilName.Size = new System.Drawing.Size(35, 13);
            this.txtFoilName.TabIndex = 3;
            this.txtFoilName.Text = "label5";
            // 
            // lblMaterialAndFoil
            // 
            this.lblMaterialAndFoil.AutoSize = true;
            this.lblMaterialAndFoil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaterialAndFoil.Location = new System.Drawing.Point(11, 3);
            this.lblMaterialAndFoil.Name = "lblMaterialAndFoil";
            this.lblMaterialAndFoil.Size = new System.Drawing.Size(147, 13);
            this.lblMaterialAndFoil.TabIndex = 11;
            this.lblMaterialAndFoil.Text = "Material and Foil Names:";
            // 
            // lblFoilName
            // 
            this.lblFoilName.AutoSize = true;
            this.lblFoilName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFoilName.Location = new System.Drawing.Point(11, 48);
            this.lblFoilName.Name = "lblFoilName";
            this.lblFoilName.Size = new System.Drawing.Size(69, 13);
            this.lblFoilName.TabIndex = 2;
            this.lblFoilName.Text = "Foil Group:";
            // 
            // txtMaterialName
            // 
            this.txtMaterialName.AutoSize = true;
            this.txtMaterialName.Location = new System.Drawing.Point(83, 27);
            this.txtMaterialName.Name = "txtMaterialName";
            this.txtMaterialName.Size = new System.Drawing.Size(35, 13);
            this.txtMaterialName.TabIndex = 1;
            this.txtMaterialName.Text = "label5";
            // 
            // lblMaterialName
            // 
            this.lblMaterialName.AutoSize = true;
            this.lblMaterialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaterialName.Location = new System.Drawing.Point(11, 27);
            this.lblMaterialName.Name = "lblMaterialName";
            this.lblMaterialName.Size = new System.Drawing.Size(56, 13);
            this.lblMaterialName.TabIndex = 0;
            this.lblMaterialName.Text = "Material:";
            // 
            // pnlSoft
            // 
            this.pnlSoft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSoft.Controls.Add(this.txtTorque);
            this.pnlSoft.Controls.Add(this.chkUsePrintheadCalibration);
            this.pnlSoft.Controls.Add(this.lblSoftMaterial);
            this.pnlSoft.Controls.Add(this.lblUsePrintheadCalibration);
            this.pnlSoft.Controls.Add(this.txtTempCenter);
            this.pnlSoft.Controls.Add(this.txtTempAlpha);
            this.pnlSoft.Controls.Add(this.lblTempCenter);
            this.pnlSoft.Controls.Add(this.lblTempAlpha);
            this.pnlSoft.Controls.Add(this.lblTorqueSpine);
            this.pnlSoft.Controls.Add(this.txtTorqueSpine);
            this.pnlSoft.Controls.Add(this.lblSpine);
            this.pnlSoft.Controls.Add(this.lblSide);
            this.pnlSoft.Controls.Add(this.txtPrintSpeed);
            this.pnlSoft.Controls.Add(this.lblMotorSpeed);
            this.pnlSoft.Controls.Add(this.lblTorque);
            this.pnlSoft.Controls.Add(this.lblPrintSpeed);
            this.pnlSoft.Controls.Add(this.lblBurnTime);
            this.pnlSoft.Controls.Add(this.txtMotorSpeed);
            this.pnlSoft.Controls.Add(this.txtBurnTime);
            this.pnlSoft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSoft.Location = new System.Drawing.Point(0, 0);
            this.pnlSoft.Name = "pnlSoft";
            this.pnlSoft.Size = new System.Drawing.Size(266, 384);
            this.pnlSoft.TabIndex = 7;
            // 
            // chkUsePrintheadCalibration
            // 
            this.chkUsePrintheadCalibration.AutoSize = true;
            this.chkUsePrintheadCalibration.Location = new System.Drawing.Point(156, 297);
            this.chkUsePrintheadCalibration.Name = "chkUsePrintheadCalibration";
            this.chkUsePrintheadCalibration.Size = new System.Drawing.Size(15, 14);
            this.chkUsePrintheadCalibration.TabIndex = 15;
            this.chkUsePrintheadCalibration.UseVisualStyleBackColor = true;
            this.chkUsePrintheadCalibration.CheckedChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // lblSoftMaterial
            // 
            this.lblSoftMaterial.AutoSize = true;
            this.lblSoftMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftMaterial.Location = new System.Drawing.Point(11, 81);
            this.lblSoftMaterial.Name = "lblSoftMaterial";
            this.lblSoftMaterial.Size = new System.Drawing.Size(106, 13);
            this.lblSoftMaterial.TabIndex = 6;
            this.lblSoftMaterial.Text = "Material Settings:";
            // 
            // lblUsePrintheadCalibration
            // 
            this.lblUsePrintheadCalibration.AutoSize = true;
            this.lblUsePrintheadCalibration.Location = new System.Drawing.Point(27, 297);
            this.lblUsePrintheadCalibration.Name = "lblUsePrintheadCalibration";
            this.lblUsePrintheadCalibration.Size = new System.Drawing.Size(129, 13);
            this.lblUsePrintheadCalibration.TabIndex = 14;
            this.lblUsePrintheadCalibration.Text = "Use Printhead Calibration:";
            // 
            // txtTempCenter
            // 
            this.txtTempCenter.Location = new System.Drawing.Point(157, 268);
            this.txtTempCenter.Name = "txtTempCenter";
            this.txtTempCenter.Size = new System.Drawing.Size(74, 20);
            this.txtTempCenter.TabIndex = 13;
            this.txtTempCenter.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // txtTempAlpha
            // 
            this.txtTempAlpha.Location = new System.Drawing.Point(156, 241);
            this.txtTempAlpha.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtTempAlpha.Name = "txtTempAlpha";
            this.txtTempAlpha.Size = new System.Drawing.Size(74, 20);
            this.txtTempAlpha.TabIndex = 12;
            this.txtTempAlpha.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // lblTempCenter
            // 
            this.lblTempCenter.AutoSize = true;
            this.lblTempCenter.Location = new System.Drawing.Point(27, 270);
            this.lblTempCenter.Name = "lblTempCenter";
            this.lblTempCenter.Size = new System.Drawing.Size(71, 13);
            this.lblTempCenter.TabIndex = 11;
            this.lblTempCenter.Text = "Temp Center:";
            // 
            // lblTempAlpha
            // 
            this.lblTempAlpha.AutoSize = true;
            this.lblTempAlpha.Location = new System.Drawing.Point(27, 243);
            this.lblTempAlpha.Name = "lblTempAlpha";
            this.lblTempAlpha.Size = new System.Drawing.Size(67, 13);
            this.lblTempAlpha.TabIndex = 10;
            this.lblTempAlpha.Text = "Temp Alpha:";
            // 
            // lblTorqueSpine
            // 
            this.lblTorqueSpine.AutoSize = true;
            this.lblTorqueSpine.Location = new System.Drawing.Point(27, 351);
            this.lblTorqueSpine.Name = "lblTorqueSpine";
            this.lblTorqueSpine.Size = new System.Drawing.Size(44, 13);
            this.lblTorqueSpine.TabIndex = 9;
            this.lblTorqueSpine.Text = "Torque:";
            // 
            // txtTorqueSpine
            // 
            this.txtTorqueSpine.Location = new System.Drawing.Point(157, 349);
            this.txtTorqueSpine.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.txtTorqueSpine.Name = "txtTorqueSpine";
            this.txtTorqueSpine.Size = new System.Drawing.Size(74, 20);
            this.txtTorqueSpine.TabIndex = 8;
            this.txtTorqueSpine.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // lblSpine
            // 
            this.lblSpine.AutoSize = true;
            this.lblSpine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpine.Location = new System.Drawing.Point(11, 324);
            this.lblSpine.Name = "lblSpine";
            this.lblSpine.Size = new System.Drawing.Size(43, 13);
            this.lblSpine.TabIndex = 7;
            this.lblSpine.Text = "Spine:";
            // 
            // lblSide
            // 
            this.lblSide.AutoSize = true;
            this.lblSide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSide.Location = new System.Drawing.Point(11, 108);
            this.lblSide.Name = "lblSide";
            this.lblSide.Size = new System.Drawing.Size(36, 13);
            this.lblSide.TabIndex = 6;
            this.lblSide.Text = "Side:";
            // 
            // txtPrintSpeed
            // 
            this.txtPrintSpeed.Location = new System.Drawing.Point(156, 187);
            this.txtPrintSpeed.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.txtPrintSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtPrintSpeed.Name = "txtPrintSpeed";
            this.txtPrintSpeed.Size = new System.Drawing.Size(74, 20);
            this.txtPrintSpeed.TabIndex = 2;
            this.txtPrintSpeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtPrintSpeed.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // lblMotorSpeed
            // 
            this.lblMotorSpeed.AutoSize = true;
            this.lblMotorSpeed.Location = new System.Drawing.Point(27, 216);
            this.lblMotorSpeed.Name = "lblMotorSpeed";
            this.lblMotorSpeed.Size = new System.Drawing.Size(71, 13);
            this.lblMotorSpeed.TabIndex = 3;
            this.lblMotorSpeed.Text = "Motor Speed:";
            // 
            // lblTorque
            // 
            this.lblTorque.AutoSize = true;
            this.lblTorque.Location = new System.Drawing.Point(27, 135);
            this.lblTorque.Name = "lblTorque";
            this.lblTorque.Size = new System.Drawing.Size(44, 13);
            this.lblTorque.TabIndex = 3;
            this.lblTorque.Text = "Torque:";
            // 
            // lblPrintSpeed
            // 
            this.lblPrintSpeed.AutoSize = true;
            this.lblPrintSpeed.Location = new System.Drawing.Point(27, 189);
            this.lblPrintSpeed.Name = "lblPrintSpeed";
            this.lblPrintSpeed.Size = new System.Drawing.Size(65, 13);
            this.lblPrintSpeed.TabIndex = 5;
            this.lblPrintSpeed.Text = "Print Speed:";
            // 
            // lblBurnTime
            // 
            this.lblBurnTime.AutoSize = true;
            this.lblBurnTime.Location = new System.Drawing.Point(27, 162);
            this.lblBurnTime.Name = "lblBurnTime";
            this.lblBurnTime.Size = new System.Drawing.Size(58, 13);
            this.lblBurnTime.TabIndex = 4;
            this.lblBurnTime.Text = "Burn Time:";
            // 
            // txtMotorSpeed
            // 
            this.txtMotorSpeed.Location = new System.Drawing.Point(156, 214);
            this.txtMotorSpeed.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.txtMotorSpeed.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtMotorSpeed.Name = "txtMotorSpeed";
            this.txtMotorSpeed.Size = new System.Drawing.Size(74, 20);
            this.txtMotorSpeed.TabIndex = 3;
            this.txtMotorSpeed.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtMotorSpeed.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // txtTorque
            // 
            this.txtTorque.Location = new System.Drawing.Point(157, 133);
            this.txtTorque.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.txtTorque.Name = "txtTorque";
            this.txtTorque.Size = new System.Drawing.Size(73, 20);
            this.txtTorque.TabIndex = 0;
            this.txtTorque.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // txtBurnTime
            // 
            this.txtBurnTime.Location = new System.Drawing.Point(156, 160);
            this.txtBurnTime.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.txtBurnTime.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtBurnTime.Name = "txtBurnTime";
            this.txtBurnTime.Size = new System.Drawing.Size(74, 20);
            this.txtBurnTime.TabIndex = 1;
            this.txtBurnTime.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtBurnTime.ValueChanged += new System.EventHandler(this.printingsettings_ValueChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnAdvSettings);
            this.panel4.Controls.Add(this.btnSaveSettings);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 384);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(266, 45);
            this.panel4.TabIndex = 14;
            // 
            // btnAdvSettings
            // 
            this.btnAdvSettings.Location = new System.Drawing.Point(3, 8);
            this.btnAdvSettings.Name = "btnAdvSettings";
            this.btnAdvSettings.Size = new System.Drawing.Size(120, 23);
            this.btnAdvSettings.TabIndex = 13;
            this.btnAdvSettings.Text = "Advance Settings";
            this.btnAdvSettings.UseVisualStyleBackColor = true;
            this.btnAdvSettings.Click += new System.EventHandler(this.btnAdvSettings_Click);
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Enabled = false;
            this.btnSaveSettings.Location = new System.Drawing.Point(137, 8);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(120, 23);
            this.btnSaveSettings.TabIndex = 10;
            this.btnSaveSettings.Text = "Save Settings";
            this.btnSaveSettings.UseVisualStyleBackColor = true;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // panel2
            // 
            this.tblLayout.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.lblSettingsTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 36);
            this.panel2.TabIndex = 3;
            // 
            // lblSettingsTitle
            // 
            this.lblSettingsTitle.AutoSize = true;
            this.lblSettingsTitle.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(64)))), ((int)(((byte)(122)))));
            this.lblSettingsTitle.Location = new System.Drawing.Point(12, 9);
            this.lblSettingsTitle.Name = "lblSettingsTitle";
            this.lblSettingsTitle.Size = new System.Drawing.Size(203, 18);
            this.lblSettingsTitle.TabIndex = 5;
            this.lblSettingsTitle.Text = "Adjust Printing Settings";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnMaterial, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lstMaterials, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMaterials, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddNewMaterial, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFoil, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstFoils, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 39);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(266, 429);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btnMaterial
            // 
            this.btnMaterial.Location = new System.Drawing.Point(136, 392);
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Size = new System.Drawing.Size(120, 23);
            this.btnMaterial.TabIndex = 7;
            this.btnMaterial.Text = "Remove Material";
            this.btnMaterial.UseVisualStyleBackColor = true;
            this.btnMaterial.Click += new System.EventHandler(this.btnMaterial_Click);
            // 
            // lstMaterials
            // 
            this.lstMaterials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMaterials.FormattingEnabled = true;
            this.lstMaterials.Location = new System.Drawing.Point(136, 28);
            this.lstMaterials.Name = "lstMaterials";
            this.lstMaterials.Size = new System.Drawing.Size(127, 355);
            this.lstMaterials.TabIndex = 2;
            this.lstMaterials.SelectedIndexChanged += new System.EventHandler(this.lstMaterials_SelectedIndexChanged);
            // 
            // lblMaterials
            // 
            this.lblMaterials.AutoSize = true;
            this.lblMaterials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaterials.Location = new System.Drawing.Point(136, 4);
            this.lblMaterials.Margin = new System.Windows.Forms.Padding(3, 4, 0, 0);
            this.lblMaterials.Name = "lblMaterials";
            this.lblMaterials.Size = new System.Drawing.Size(56, 13);
            this.lblMaterials.TabIndex = 3;
            this.lblMaterials.Text = "Material:";
            // 
            // btnAddNewMaterial
            // 
            this.btnAddNewMaterial.Location = new System.Drawing.Point(3, 392);
            this.btnAddNewMaterial.Name = "btnAddNewMaterial";
            this.btnAddNewMaterial.Size = new System.Drawing.Size(119, 23);
            this.btnAddNewMaterial.TabIndex = 4;
            this.btnAddNewMaterial.Text = "Add New Material";
            this.btnAddNewMaterial.UseVisualStyleBackColor = true;
            this.btnAddNewMaterial.Click += new System.EventHandler(this.btnAddNewMaterial_Click);
            // 
            // lblFoil
            // 
            this.lblFoil.AutoSize = true;
            this.lblFoil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFoil.Location = new System.Drawing.Point(3, 4);
            this.lblFoil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblFoil.Name = "lblFoil";
            this.lblFoil.Size = new System.Drawing.Size(75, 13);
            this.lblFoil.TabIndex = 5;
            this.lblFoil.Text = "Foil Groups:";
            // 
            // lstFoils
            // 
            this.lstFoils.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFoils.FormattingEnabled = true;
            this.lstFoils.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.lstFoils.Location = new System.Drawing.Point(3, 28);
            this.lstFoils.Name = "lstFoils";
            this.lstFoils.Size = new System.Drawing.Size(127, 355);
            this.lstFoils.TabIndex = 8;
            this.lstFoils.SelectedIndexChanged += new System.EventHandler(this.lstFoils_SelectedIndexChanged);
            // 
            // CustomizeMaterialPrintingParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(228)))), ((int)(((byte)(244)))));
            this.ClientSize = new System.Drawing.Size(544, 471);
            this.Controls.Add(this.tblLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CustomizeMaterialPrintingParameters";
            this.Text = "Printing Settings";
            this.Load += new System.EventHandler(this.CustomizePrintingParameters_Load);
            this.tblLayout.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlSoft.ResumeLayout(false);
            this.pnlSoft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTorqueSpine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrintSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMotorSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTorque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBurnTime)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayout;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPrintSpeed;
        private System.Windows.Forms.Label lblBurnTime;
        private System.Windows.Forms.Label lblTorque;
        private System.Windows.Forms.NumericUpDown txtPrintSpeed;
        private System.Windows.Forms.NumericUpDown txtBurnTime;
        private System.Windows.Forms.NumericUpDown txtTorque;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSettingsTitle;
        private System.Windows.Forms.Label lblSoftMaterial;
        private System.Windows.Forms.Panel pnlSoft;

        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox lstMaterials;
        private System.Windows.Forms.Label lblMaterials;
        private System.Windows.Forms.Label lblMaterialAndFoil;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label txtMaterialName;
        private System.Windows.Forms.Label lblMaterialName;
        private System.Windows.Forms.Label lblMotorSpeed;
        private System.Windows.Forms.NumericUpDown txtMotorSpeed;
        private System.Windows.Forms.Label lblSide;
        private System.Windows.Forms.Button btnAddNewMaterial;
        private System.Windows.Forms.Label lblFoil;
        private System.Windows.Forms.Label txtFoilName;
        private System.Windows.Forms.Label lblFoilName;
        private System.Windows.Forms.Label lblTorqueSpine;
        private System.Windows.Forms.NumericUpDown txtTorqueSpine;
        private System.Windows.Forms.Label lblSpine;
        private System.Windows.Forms.Button btnMaterial;
        private System.Windows.Forms.NumericUpDown txtTempCenter;
        private System.Windows.Forms.NumericUpDown txtTempAlpha;
        private System.Windows.Forms.Label lblTempCenter;
        private System.Windows.Forms.Label lblTempAlpha;
        private System.Windows.Forms.Button btnAdvSettings;
        private System.Windows.Forms.Label lblUsePrintheadCalibration;
        private System.Windows.Forms.CheckBox chkUsePrintheadCalibration;
        private System.Windows.Forms.ListBox lstFoils;
        private System.Windows.Forms.Panel panel4;
    }
}
