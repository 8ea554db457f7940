namespace Formatic.UserInterface
{
    partial class CustomButton
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.lblButtonText = new System.Windows.Forms.Label();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.BackgroundImage = Formatic.UserInterface.Properties.Resources.SettingsButtonBackground;
            this.pnlButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButton.Controls.Add(this.lblButtonText);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButton.ForeColor = System.Drawing.Color.FromArgb(16, 64, 122);
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(196, 40);
            this.pnlButton.TabIndex = 0;
            this.pnlButton.Click += new System.EventHandler(this.pnlButton_Click);
            // 
            // lblButtonText
            // 
            this.lblButtonText.AutoSize = true;
            this.lblButtonText.BackColor = System.Drawing.Color.Transparent;
            this.lblButtonText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblButtonText.Location = new System.Drawing.Point(21, 14);
            this.lblButtonText.Name = "lblButtonText";
            this.lblButtonText.Size = new System.Drawing.Size(47, 13);
            this.lblButtonText.TabIndex = 0;
            this.lblButtonText.Text = "label1";
            this.lblButtonText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblButtonText.Click += new System.EventHandler(this.lblButtonText_Click);
            // 
            // CustomButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButton);
            this.Name = "CustomButton";
            this.Size = new System.Drawing.Size(196, 40);
            this.Resize += new System.EventHandler(this.CustomButton_Resize);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Label lblButtonText;
    }
}
