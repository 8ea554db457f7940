namespace Formatic.UserInterface
{
    partial class CalibrationUI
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
            this.lblRow1 = new System.Windows.Forms.Label();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.lblRow2 = new System.Windows.Forms.Label();
            this.numExpectedX = new System.Windows.Forms.NumericUpDown();
            this.numExpectedY = new System.Windows.Forms.NumericUpDown();
            this.numActualX = new System.Windows.Forms.NumericUpDown();
            this.numActualY = new System.Windows.Forms.NumericUpDown();
            this.btnCalibrationData = new System.Windows.Forms.Button();
            this.lblRow3 = new System.Windows.Forms.Label();
            this.numZTorque = new System.Windows.Forms.NumericUpDown();
            this.btnReadTorque = new System.Windows.Forms.Button();
            this.lblRow4 = new System.Windows.Forms.Label();
            this.numX1 = new System.Windows.Forms.NumericUpDown();
            this.numY1 = new System.Windows.Forms.NumericUpDown();
            this.numX2 = new System.Windows.Forms.NumericUpDown();
            this.numY2 = new System.Windows.Forms.NumericUpDown();
            this.btnCalculateTorque = new System.Windows.Forms.Button();
            this.lblRow5 = new System.Windows.Forms.Label();
            this.numStepX = new System.Windows.Forms.NumericUpDown();
            this.numStepY = new System.Windows.Forms.NumericUpDown();
            this.numStepZ = new System.Windows.Forms.NumericUpDown();
            this.btnGetStepSizes = new System.Windows.Forms.Button();
            this.btnSetStepSizes = new System.Windows.Forms.Button();
            this.lblRow6 = new System.Windows.Forms.Label();
            this.numTorqueOffset = new System.Windows.Forms.NumericUpDown();
            this.btnSetTorqueOffset = new System.Windows.Forms.Button();
            this.lblRow7 = new System.Windows.Forms.Label();
            this.numFeed = new System.Windows.Forms.NumericUpDown();
            this.btnFeedFoil = new System.Windows.Forms.Button();
            this.lblStatusLine = new System.Windows.Forms.Label();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZTorque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTorqueOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFeed)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.Controls.Add(this.lblRow1);
            this.pnlPage.Controls.Add(this.btnCalibrate);
            this.pnlPage.Controls.Add(this.lblRow2);
            this.pnlPage.Controls.Add(this.numExpectedX);
            this.pnlPage.Controls.Add(this.numExpectedY);
            this.pnlPage.Controls.Add(this.numActualX);
            this.pnlPage.Controls.Add(this.numActualY);
            this.pnlPage.Controls.Add(this.btnCalibrationData);
            this.pnlPage.Controls.Add(this.lblRow3);
            this.pnlPage.Controls.Add(this.numZTorque);
            this.pnlPage.Controls.Add(this.btnReadTorque);
            this.pnlPage.Controls.Add(this.lblRow4);
            this.pnlPage.Controls.Add(this.numX1);
            this.pnlPage.Controls.Add(this.numY1);
            this.pnlPage.Controls.Add(this.numX2);
            this.pnlPage.Controls.Add(this.numY2);
            this.pnlPage.Controls.Add(this.btnCalculateTorque);
            this.pnlPage.Controls.Add(this.lblRow5);
            this.pnlPage.Controls.Add(this.numStepX);
            this.pnlPage.Controls.Add(this.numStepY);
            this.pnlPage.Controls.Add(this.numStepZ);
            this.pnlPage.Controls.Add(this.btnGetStepSizes);
            this.pnlPage.Controls.Add(this.btnSetStepSizes);
            this.pnlPage.Controls.Add(this.lblRow6);
            this.pnlPage.Controls.Add(this.numTorqueOffset);
            this.pnlPage.Controls.Add(this.btnSetTorqueOffset);
            this.pnlPage.Controls.Add(this.lblRow7);
            this.pnlPage.Controls.Add(this.numFeed);
            this.pnlPage.Controls.Add(this.btnFeedFoil);
            this.pnlPage.Controls.Add(this.lblStatusLine);
            this.pnlPage.Location = new System.Drawing.Point(40, 40);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(683, 442);
            this.pnlPage.TabIndex = 0;
            // 
            // lblRow1
            // 
            this.lblRow1.AutoSize = true;
            this.lblRow1.Location = new System.Drawing.Point(20, 23);
            this.lblRow1.Name = "lblRow1";
            this.lblRow1.Text = "Torque offset calibration:";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(500, 18);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(75, 23);
            this.btnCalibrate.TabIndex = 0;
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblRow2
            // 
            this.lblRow2.AutoSize = true;
            this.lblRow2.Location = new System.Drawing.Point(20, 58);
            this.lblRow2.Name = "lblRow2";
            this.lblRow2.Text = "Position expected X, Y / actual X, Y:";
            // 
            // numExpectedX
            // 
            this.numExpectedX.Location = new System.Drawing.Point(230, 55);
            this.numExpectedX.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numExpectedX.Name = "numExpectedX";
            this.numExpectedX.Size = new System.Drawing.Size(60, 20);
            this.numExpectedX.TabIndex = 1;
            // 
            // numExpectedY
            // 
            this.numExpectedY.Location = new System.Drawing.Point(296, 55);
            this.numExpectedY.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numExpectedY.Name = "numExpectedY";
            this.numExpectedY.Size = new System.Drawing.Size(60, 20);
            this.numExpectedY.TabIndex = 2;
            // 
            // numActualX
            // 
            this.numActualX.Location = new System.Drawing.Point(362, 55);
            this.numActualX.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numActualX.Name = "numActualX";
            this.numActualX.Size = new System.Drawing.Size(60, 20);
            this.numActualX.TabIndex = 3;
            // 
            // numActualY
            // 
            this.numActualY.Location = new System.Drawing.Point(428, 55);
            this.numActualY.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numActualY.Name = "numActualY";
            this.numActualY.Size = new System.Drawing.Size(60, 20);
            this.numActualY.TabIndex = 4;
            // 
            // btnCalibrationData
            // 
            this.btnCalibrationData.Location = new System.Drawing.Point(500, 53);
            this.btnCalibrationData.Name = "btnCalibrationData";
            this.btnCalibrationData.Size = new System.Drawing.Size(75, 23);
            this.btnCalibrationData.TabIndex = 5;
            this.btnCalibrationData.Text = "Send";
            this.btnCalibrationData.UseVisualStyleBackColor = true;
            this.btnCalibrationData.Click += new System.EventHandler(this.btnCalibrationData_Click);
            // 
            // lblRow3
            // 
            this.lblRow3.AutoSize = true;
            this.lblRow3.Location = new System.Drawing.Point(20, 93);
            this.lblRow3.Name = "lblRow3";
            this.lblRow3.Text = "Calibration torque (Z):";
            // 
            // numZTorque
            // 
            this.numZTorque.Location = new System.Drawing.Point(230, 90);
            this.numZTorque.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numZTorque.Name = "numZTorque";
            this.numZTorque.Size = new System.Drawing.Size(60, 20);
            this.numZTorque.TabIndex = 6;
            // 
            // btnReadTorque
            // 
            this.btnReadTorque.Location = new System.Drawing.Point(500, 88);
            this.btnReadTorque.Name = "btnReadTorque";
            this.btnReadTorque.Size = new System.Drawing.Size(75, 23);
            this.btnReadTorque.TabIndex = 7;
            this.btnReadTorque.Text = "Read";
            this.btnReadTorque.UseVisualStyleBackColor = true;
            this.btnReadTorque.Click += new System.EventHandler(this.btnReadTorque_Click);
            // 
            // lblRow4
            // 
            this.lblRow4.AutoSize = true;
            this.lblRow4.Location = new System.Drawing.Point(20, 128);
            this.lblRow4.Name = "lblRow4";
            this.lblRow4.Text = "Torque points X1, Y1, X2, Y2:";
            // 
            // numX1
            // 
            this.numX1.Location = new System.Drawing.Point(230, 125);
            this.numX1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numX1.Name = "numX1";
            this.numX1.Size = new System.Drawing.Size(60, 20);
            this.numX1.TabIndex = 8;
            // 
            // numY1
            // 
            this.numY1.Location = new System.Drawing.Point(296, 125);
            this.numY1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numY1.Name = "numY1";
            this.numY1.Size = new System.Drawing.Size(60, 20);
            this.numY1.TabIndex = 9;
            // 
            // numX2
            // 
            this.numX2.Location = new System.Drawing.Point(362, 125);
            this.numX2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numX2.Name = "numX2";
            this.numX2.Size = new System.Drawing.Size(60, 20);
            this.numX2.TabIndex = 10;
            // 
            // numY2
            // 
            this.numY2.Location = new System.Drawing.Point(428, 125);
            this.numY2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numY2.Name = "numY2";
            this.numY2.Size = new System.Drawing.Size(60, 20);
            this.numY2.TabIndex = 11;
            // 
            // btnCalculateTorque
            // 
            this.btnCalculateTorque.Location = new System.Drawing.Point(500, 123);
            this.btnCalculateTorque.Name = "btnCalculateTorque";
            this.btnCalculateTorque.Size = new System.Drawing.Size(75, 23);
            this.btnCalculateTorque.TabIndex = 12;
            this.btnCalculateTorque.Text = "Calculate";
            this.btnCalculateTorque.UseVisualStyleBackColor = true;
            this.btnCalculateTorque.Click += new System.EventHandler(this.btnCalculateTorque_Click);
            // 
            // lblRow5
            // 
            this.lblRow5.AutoSize = true;
            this.lblRow5.Location = new System.Drawing.Point(20, 163);
            this.lblRow5.Name = "lblRow5";
            this.lblRow5.Text = "Step sizes X, Y, Z:";
            // 
            // numStepX
            // 
            this.numStepX.Location = new System.Drawing.Point(230, 160);
            this.numStepX.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numStepX.Name = "numStepX";
            this.numStepX.Size = new System.Drawing.Size(60, 20);
            this.numStepX.TabIndex = 13;
            // 
            // numStepY
            // 
            this.numStepY.Location = new System.Drawing.Point(296, 160);
            this.numStepY.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numStepY.Name = "numStepY";
            this.numStepY.Size = new System.Drawing.Size(60, 20);
            this.numStepY.TabIndex = 14;
            // 
            // numStepZ
            // 
            this.numStepZ.Location = new System.Drawing.Point(362, 160);
            this.numStepZ.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numStepZ.Name = "numStepZ";
            this.numStepZ.Size = new System.Drawing.Size(60, 20);
            this.numStepZ.TabIndex = 15;
            // 
            // btnGetStepSizes
            // 
            this.btnGetStepSizes.Location = new System.Drawing.Point(500, 158);
            this.btnGetStepSizes.Name = "btnGetStepSizes";
            this.btnGetStepSizes.Size = new System.Drawing.Size(75, 23);
            this.btnGetStepSizes.TabIndex = 16;
            this.btnGetStepSizes.Text = "Read";
            this.btnGetStepSizes.UseVisualStyleBackColor = true;
            this.btnGetStepSizes.Click += new System.EventHandler(this.btnGetStepSizes_Click);
            // 
            // btnSetStepSizes
            // 
            this.btnSetStepSizes.Location = new System.Drawing.Point(581, 158);
            this.btnSetStepSizes.Name = "btnSetStepSizes";
            this.btnSetStepSizes.Size = new System.Drawing.Size(75, 23);
            this.btnSetStepSizes.TabIndex = 17;
            this.btnSetStepSizes.Text = "Set";
            this.btnSetStepSizes.UseVisualStyleBackColor = true;
            this.btnSetStepSizes.Click += new System.EventHandler(this.btnSetStepSizes_Click);
            // 
            // lblRow6
            // 
            this.lblRow6.AutoSize = true;
            this.lblRow6.Location = new System.Drawing.Point(20, 198);
            this.lblRow6.Name = "lblRow6";
            this.lblRow6.Text = "Torque offset:";
            // 
            // numTorqueOffset
            // 
            this.numTorqueOffset.Location = new System.Drawing.Point(230, 195);
            this.numTorqueOffset.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numTorqueOffset.Minimum = new decimal(new int[] { 32768, 0, 0, -2147483648 });
            this.numTorqueOffset.Name = "numTorqueOffset";
            this.numTorqueOffset.Size = new System.Drawing.Size(60, 20);
            this.numTorqueOffset.TabIndex = 18;
            // 
            // btnSetTorqueOffset
            // 
            this.btnSetTorqueOffset.Location = new System.Drawing.Point(500, 193);
            this.btnSetTorqueOffset.Name = "btnSetTorqueOffset";
            this.btnSetTorqueOffset.Size = new System.Drawing.Size(75, 23);
            this.btnSetTorqueOffset.TabIndex = 19;
            this.btnSetTorqueOffset.Text = "Set";
            this.btnSetTorqueOffset.UseVisualStyleBackColor = true;
            this.btnSetTorqueOffset.Click += new System.EventHandler(this.btnSetTorqueOffset_Click);
            // 
            // lblRow7
            // 
            this.lblRow7.AutoSize = true;
            this.lblRow7.Location = new System.Drawing.Point(20, 233);
            this.lblRow7.Name = "lblRow7";
            this.lblRow7.Text = "Feed foil (ms):";
            // 
            // numFeed
            // 
            this.numFeed.Location = new System.Drawing.Point(230, 230);
            this.numFeed.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numFeed.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFeed.Name = "numFeed";
            this.numFeed.Size = new System.Drawing.Size(60, 20);
            this.numFeed.TabIndex = 20;
            // 
            // btnFeedFoil
            // 
            this.btnFeedFoil.Location = new System.Drawing.Point(500, 228);
            this.btnFeedFoil.Name = "btnFeedFoil";
            this.btnFeedFoil.Size = new System.Drawing.Size(75, 23);
            this.btnFeedFoil.TabIndex = 21;
            this.btnFeedFoil.Text = "Feed";
            this.btnFeedFoil.UseVisualStyleBackColor = true;
            this.btnFeedFoil.Click += new System.EventHandler(this.btnFeedFoil_Click);
            // 
            // lblStatusLine
            // 
            this.lblStatusLine.AutoSize = true;
            this.lblStatusLine.Location = new System.Drawing.Point(20, 275);
            this.lblStatusLine.Name = "lblStatusLine";
            this.lblStatusLine.Text = "[Status line]";
            // 
            // CalibrationUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.pnlPage);
            this.Name = "CalibrationUI";
            this.Size = new System.Drawing.Size(769, 528);
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExpectedY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZTorque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTorqueOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFeed)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Label lblRow1;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Label lblRow2;
        private System.Windows.Forms.NumericUpDown numExpectedX;
        private System.Windows.Forms.NumericUpDown numExpectedY;
        private System.Windows.Forms.NumericUpDown numActualX;
        private System.Windows.Forms.NumericUpDown numActualY;
        private System.Windows.Forms.Button btnCalibrationData;
        private System.Windows.Forms.Label lblRow3;
        private System.Windows.Forms.NumericUpDown numZTorque;
        private System.Windows.Forms.Button btnReadTorque;
        private System.Windows.Forms.Label lblRow4;
        private System.Windows.Forms.NumericUpDown numX1;
        private System.Windows.Forms.NumericUpDown numY1;
        private System.Windows.Forms.NumericUpDown numX2;
        private System.Windows.Forms.NumericUpDown numY2;
        private System.Windows.Forms.Button btnCalculateTorque;
        private System.Windows.Forms.Label lblRow5;
        private System.Windows.Forms.NumericUpDown numStepX;
        private System.Windows.Forms.NumericUpDown numStepY;
        private System.Windows.Forms.NumericUpDown numStepZ;
        private System.Windows.Forms.Button btnGetStepSizes;
        private System.Windows.Forms.Button btnSetStepSizes;
        private System.Windows.Forms.Label lblRow6;
        private System.Windows.Forms.NumericUpDown numTorqueOffset;
        private System.Windows.Forms.Button btnSetTorqueOffset;
        private System.Windows.Forms.Label lblRow7;
        private System.Windows.Forms.NumericUpDown numFeed;
        private System.Windows.Forms.Button btnFeedFoil;
        private System.Windows.Forms.Label lblStatusLine;
    }
}
