namespace Formatic.UserInterface
{
    partial class SettingsUI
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
            this.grpUnits = new System.Windows.Forms.GroupBox();
            this.rbMM = new System.Windows.Forms.RadioButton();
            this.rbInch = new System.Windows.Forms.RadioButton();
            this.chkRuler = new System.Windows.Forms.CheckBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.chkSnapping = new System.Windows.Forms.CheckBox();
            this.chkAutoHideLayerWindow = new System.Windows.Forms.CheckBox();
            this.chkMaterialTexture = new System.Windows.Forms.CheckBox();
            this.chkPreHeat = new System.Windows.Forms.CheckBox();
            this.chkUseRValue = new System.Windows.Forms.CheckBox();
            this.chkEdgeSensor = new System.Windows.Forms.CheckBox();
            this.lblMaxObjectLength = new System.Windows.Forms.Label();
            this.numMaxObjectLength = new System.Windows.Forms.NumericUpDown();
            this.lblMaxGapLength = new System.Windows.Forms.Label();
            this.numMaxGapLength = new System.Windows.Forms.NumericUpDown();
            this.lblEdgeThreshold = new System.Windows.Forms.Label();
            this.numEdgeThreshold = new System.Windows.Forms.NumericUpDown();
            this.chkPartialLift = new System.Windows.Forms.CheckBox();
            this.lblLiftHeadLength = new System.Windows.Forms.Label();
            this.numLiftHeadLength = new System.Windows.Forms.NumericUpDown();
            this.btnMaterials = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblStatusLine = new System.Windows.Forms.Label();
            this.pnlPage.SuspendLayout();
            this.grpUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxObjectLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxGapLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEdgeThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLiftHeadLength)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPage
            // 
            this.pnlPage.AutoScroll = true;
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.Controls.Add(this.grpUnits);
            this.pnlPage.Controls.Add(this.chkRuler);
            this.pnlPage.Controls.Add(this.chkGrid);
            this.pnlPage.Controls.Add(this.chkSnapping);
            this.pnlPage.Controls.Add(this.chkAutoHideLayerWindow);
            this.pnlPage.Controls.Add(this.chkMaterialTexture);
            this.pnlPage.Controls.Add(this.chkPreHeat);
            this.pnlPage.Controls.Add(this.chkUseRValue);
            this.pnlPage.Controls.Add(this.chkEdgeSensor);
            this.pnlPage.Controls.Add(this.lblMaxObjectLength);
            this.pnlPage.Controls.Add(this.numMaxObjectLength);
            this.pnlPage.Controls.Add(this.lblMaxGapLength);
            this.pnlPage.Controls.Add(this.numMaxGapLength);
            this.pnlPage.Controls.Add(this.lblEdgeThreshold);
            this.pnlPage.Controls.Add(this.numEdgeThreshold);
            this.pnlPage.Controls.Add(this.chkPartialLift);
            this.pnlPage.Controls.Add(this.lblLiftHeadLength);
            this.pnlPage.Controls.Add(this.numLiftHeadLength);
            this.pnlPage.Controls.Add(this.btnMaterials);
            this.pnlPage.Controls.Add(this.btnSave);
            this.pnlPage.Controls.Add(this.lblStatusLine);
            this.pnlPage.Location = new System.Drawing.Point(40, 40);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(683, 460);
            this.pnlPage.TabIndex = 0;
            // 
            // grpUnits
            // 
            this.grpUnits.Controls.Add(this.rbMM);
            this.grpUnits.Controls.Add(this.rbInch);
            this.grpUnits.Location = new System.Drawing.Point(20, 15);
            this.grpUnits.Name = "grpUnits";
            this.grpUnits.Size = new System.Drawing.Size(320, 50);
            this.grpUnits.TabIndex = 0;
            this.grpUnits.TabStop = false;
            this.grpUnits.Text = "Units";
            // 
            // rbMM
            // 
            this.rbMM.AutoSize = true;
            this.rbMM.Location = new System.Drawing.Point(15, 20);
            this.rbMM.Name = "rbMM";
            this.rbMM.TabIndex = 0;
            this.rbMM.TabStop = true;
            this.rbMM.Text = "Millimetres";
            this.rbMM.UseVisualStyleBackColor = true;
            // 
            // rbInch
            // 
            this.rbInch.AutoSize = true;
            this.rbInch.Location = new System.Drawing.Point(160, 20);
            this.rbInch.Name = "rbInch";
            this.rbInch.TabIndex = 1;
            this.rbInch.Text = "Inches";
            this.rbInch.UseVisualStyleBackColor = true;
            // 
            // chkRuler
            // 
            this.chkRuler.AutoSize = true;
            this.chkRuler.Location = new System.Drawing.Point(20, 80);
            this.chkRuler.Name = "chkRuler";
            this.chkRuler.TabIndex = 2;
            this.chkRuler.Text = "Show rulers";
            this.chkRuler.UseVisualStyleBackColor = true;
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Location = new System.Drawing.Point(20, 105);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.TabIndex = 3;
            this.chkGrid.Text = "Show the grid";
            this.chkGrid.UseVisualStyleBackColor = true;
            // 
            // chkSnapping
            // 
            this.chkSnapping.AutoSize = true;
            this.chkSnapping.Location = new System.Drawing.Point(20, 130);
            this.chkSnapping.Name = "chkSnapping";
            this.chkSnapping.TabIndex = 4;
            this.chkSnapping.Text = "Snap to the grid";
            this.chkSnapping.UseVisualStyleBackColor = true;
            // 
            // chkAutoHideLayerWindow
            // 
            this.chkAutoHideLayerWindow.AutoSize = true;
            this.chkAutoHideLayerWindow.Location = new System.Drawing.Point(20, 155);
            this.chkAutoHideLayerWindow.Name = "chkAutoHideLayerWindow";
            this.chkAutoHideLayerWindow.TabIndex = 5;
            this.chkAutoHideLayerWindow.Text = "Hide the layer window automatically";
            this.chkAutoHideLayerWindow.UseVisualStyleBackColor = true;
            // 
            // chkMaterialTexture
            // 
            this.chkMaterialTexture.AutoSize = true;
            this.chkMaterialTexture.Location = new System.Drawing.Point(20, 180);
            this.chkMaterialTexture.Name = "chkMaterialTexture";
            this.chkMaterialTexture.TabIndex = 6;
            this.chkMaterialTexture.Text = "Show the texture of the cover material";
            this.chkMaterialTexture.UseVisualStyleBackColor = true;
            // 
            // chkPreHeat
            // 
            this.chkPreHeat.AutoSize = true;
            this.chkPreHeat.Location = new System.Drawing.Point(20, 205);
            this.chkPreHeat.Name = "chkPreHeat";
            this.chkPreHeat.TabIndex = 7;
            this.chkPreHeat.Text = "Pre-heat the print head";
            this.chkPreHeat.UseVisualStyleBackColor = true;
            // 
            // chkUseRValue
            // 
            this.chkUseRValue.AutoSize = true;
            this.chkUseRValue.Location = new System.Drawing.Point(20, 230);
            this.chkUseRValue.Name = "chkUseRValue";
            this.chkUseRValue.TabIndex = 8;
            this.chkUseRValue.Text = "Use the print head calibration (R-value)";
            this.chkUseRValue.UseVisualStyleBackColor = true;
            // 
            // chkEdgeSensor
            // 
            this.chkEdgeSensor.AutoSize = true;
            this.chkEdgeSensor.Location = new System.Drawing.Point(20, 255);
            this.chkEdgeSensor.Name = "chkEdgeSensor";
            this.chkEdgeSensor.TabIndex = 9;
            this.chkEdgeSensor.Text = "Find the object's edges with the edge sensor";
            this.chkEdgeSensor.UseVisualStyleBackColor = true;
            // 
            // lblMaxObjectLength
            // 
            this.lblMaxObjectLength.AutoSize = true;
            this.lblMaxObjectLength.Location = new System.Drawing.Point(40, 282);
            this.lblMaxObjectLength.Name = "lblMaxObjectLength";
            this.lblMaxObjectLength.Text = "Maximum object length (dots):";
            // 
            // numMaxObjectLength
            // 
            this.numMaxObjectLength.Location = new System.Drawing.Point(260, 280);
            this.numMaxObjectLength.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numMaxObjectLength.Name = "numMaxObjectLength";
            this.numMaxObjectLength.Size = new System.Drawing.Size(80, 20);
            this.numMaxObjectLength.TabIndex = 10;
            // 
            // lblMaxGapLength
            // 
            this.lblMaxGapLength.AutoSize = true;
            this.lblMaxGapLength.Location = new System.Drawing.Point(40, 307);
            this.lblMaxGapLength.Name = "lblMaxGapLength";
            this.lblMaxGapLength.Text = "Maximum gap length (dots):";
            // 
            // numMaxGapLength
            // 
            this.numMaxGapLength.Location = new System.Drawing.Point(260, 305);
            this.numMaxGapLength.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numMaxGapLength.Name = "numMaxGapLength";
            this.numMaxGapLength.Size = new System.Drawing.Size(80, 20);
            this.numMaxGapLength.TabIndex = 11;
            // 
            // lblEdgeThreshold
            // 
            this.lblEdgeThreshold.AutoSize = true;
            this.lblEdgeThreshold.Location = new System.Drawing.Point(40, 332);
            this.lblEdgeThreshold.Name = "lblEdgeThreshold";
            this.lblEdgeThreshold.Text = "Edge threshold:";
            // 
            // numEdgeThreshold
            // 
            this.numEdgeThreshold.Location = new System.Drawing.Point(260, 330);
            this.numEdgeThreshold.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numEdgeThreshold.Name = "numEdgeThreshold";
            this.numEdgeThreshold.Size = new System.Drawing.Size(80, 20);
            this.numEdgeThreshold.TabIndex = 12;
            // 
            // chkPartialLift
            // 
            this.chkPartialLift.AutoSize = true;
            this.chkPartialLift.Location = new System.Drawing.Point(20, 355);
            this.chkPartialLift.Name = "chkPartialLift";
            this.chkPartialLift.TabIndex = 13;
            this.chkPartialLift.Text = "Lift the head partly between objects";
            this.chkPartialLift.UseVisualStyleBackColor = true;
            // 
            // lblLiftHeadLength
            // 
            this.lblLiftHeadLength.AutoSize = true;
            this.lblLiftHeadLength.Location = new System.Drawing.Point(40, 382);
            this.lblLiftHeadLength.Name = "lblLiftHeadLength";
            this.lblLiftHeadLength.Text = "Head lift length (mm):";
            // 
            // numLiftHeadLength
            // 
            this.numLiftHeadLength.Location = new System.Drawing.Point(260, 380);
            this.numLiftHeadLength.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numLiftHeadLength.Name = "numLiftHeadLength";
            this.numLiftHeadLength.Size = new System.Drawing.Size(80, 20);
            this.numLiftHeadLength.TabIndex = 14;
            // 
            // btnMaterials
            // 
            this.btnMaterials.Location = new System.Drawing.Point(20, 425);
            this.btnMaterials.Name = "btnMaterials";
            this.btnMaterials.Size = new System.Drawing.Size(200, 23);
            this.btnMaterials.TabIndex = 15;
            this.btnMaterials.Text = "Material printing parameters...";
            this.btnMaterials.UseVisualStyleBackColor = true;
            this.btnMaterials.Click += new System.EventHandler(this.btnMaterials_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(440, 425);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblStatusLine
            // 
            this.lblStatusLine.AutoSize = true;
            this.lblStatusLine.Location = new System.Drawing.Point(525, 430);
            this.lblStatusLine.Name = "lblStatusLine";
            this.lblStatusLine.Text = "[Status line]";
            // 
            // SettingsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.pnlPage);
            this.Name = "SettingsUI";
            this.Size = new System.Drawing.Size(769, 528);
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.grpUnits.ResumeLayout(false);
            this.grpUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxObjectLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxGapLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEdgeThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLiftHeadLength)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.GroupBox grpUnits;
        private System.Windows.Forms.RadioButton rbMM;
        private System.Windows.Forms.RadioButton rbInch;
        private System.Windows.Forms.CheckBox chkRuler;
        private System.Windows.Forms.CheckBox chkGrid;
        private System.Windows.Forms.CheckBox chkSnapping;
        private System.Windows.Forms.CheckBox chkAutoHideLayerWindow;
        private System.Windows.Forms.CheckBox chkMaterialTexture;
        private System.Windows.Forms.CheckBox chkPreHeat;
        private System.Windows.Forms.CheckBox chkUseRValue;
        private System.Windows.Forms.CheckBox chkEdgeSensor;
        private System.Windows.Forms.Label lblMaxObjectLength;
        private System.Windows.Forms.NumericUpDown numMaxObjectLength;
        private System.Windows.Forms.Label lblMaxGapLength;
        private System.Windows.Forms.NumericUpDown numMaxGapLength;
        private System.Windows.Forms.Label lblEdgeThreshold;
        private System.Windows.Forms.NumericUpDown numEdgeThreshold;
        private System.Windows.Forms.CheckBox chkPartialLift;
        private System.Windows.Forms.Label lblLiftHeadLength;
        private System.Windows.Forms.NumericUpDown numLiftHeadLength;
        private System.Windows.Forms.Button btnMaterials;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblStatusLine;
    }
}
