namespace Formatic.UserInterface
{
    public class MissingFont : System.Windows.Forms.Form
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDynamicText = new System.Windows.Forms.Label();
            this.cbFontFamily = new System.Windows.Forms.ComboBox();
            this.btnReplace = new System.Windows.Forms.Button();
            this.lblTestCap = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDynamicText
            // 
            this.lblDynamicText.AutoSize = true;
            this.lblDynamicText.Location = new System.Drawing.Point(12, 13);
            this.lblDynamicText.Name = "lblDynamicText";
            this.lblDynamicText.Size = new System.Drawing.Size(147, 13);
            this.lblDynamicText.TabIndex = 0;
            this.lblDynamicText.Text = "Dynamic text will replace here";
            // 
            // cbFontFamily
            // 
            this.cbFontFamily.FormattingEnabled = true;
            this.cbFontFamily.Location = new System.Drawing.Point(94, 45);
            this.cbFontFamily.Name = "cbFontFamily";
            this.cbFontFamily.Size = new System.Drawing.Size(127, 21);
            this.cbFontFamily.TabIndex = 1;
            this.cbFontFamily.SelectedIndexChanged += new System.EventHandler(this.cbFontFamily_SelectedIndexChanged);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(438, 187);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(70, 21);
            this.btnReplace.TabIndex = 2;
            this.btnReplace.Text = "&Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // lblTestCap
            // 
            this.lblTestCap.AutoSize = true;
            this.lblTestCap.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestCap.Location = new System.Drawing.Point(5, 0);
            this.lblTestCap.Name = "lblTestCap";
            this.lblTestCap.Size = new System.Drawing.Size(340, 48);
            this.lblTestCap.TabIndex = 3;
            this.lblTestCap.Text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ\r\nabcdefghijklmnopqrstuvwxyz";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblTestCap);
            this.panel1.Location = new System.Drawing.Point(16, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 98);
            this.panel1.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Font Family:";
            // 
            // MissingFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 217);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.cbFontFamily);
            this.Controls.Add(this.lblDynamicText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MissingFont";
            this.Text = "Font Missing";
            this.Load += new System.EventHandler(this.MissingFont_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDynamicText;
        private System.Windows.Forms.ComboBox cbFontFamily;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Label lblTestCap;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        public string mNewFont;

        string mCurrentFont;
        public MissingFont(string tmpCurrentFont)
        {
            InitializeComponent();

            mCurrentFont = tmpCurrentFont;
            lblDynamicText.Text = "Font Typeface " + mCurrentFont + " is not installed on your computer. Please select another font to replace the typeface.";
        }

        private void cbFontFamily_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbFontFamily.SelectedIndex != -1)
            {
                lblTestCap.Font = new System.Drawing.Font(
                    new System.Drawing.FontFamily(
                        cbFontFamily.Items[cbFontFamily.SelectedIndex].ToString()
                        ), lblTestCap.Font.Size);
            }
        }

        private void MissingFont_Load(object sender, System.EventArgs e)
        {
            int verdanaCount = -1;
            int intCount = 0;
            System.Drawing.FontFamily [] allFonts;
            allFonts = System.Drawing.FontFamily.Families; 
                
            foreach (System.Drawing.FontFamily fontFamily in allFonts )
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular) 
                    && fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold)
                    && fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic)
                    && fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Underline))
                {
                    if (fontFamily.GetName(0).CompareTo("Verdana") == 0)
                        verdanaCount = intCount;
                    intCount++;
                    cbFontFamily.Items.Add(fontFamily.GetName(0));
                }
            if (verdanaCount != -1)
                cbFontFamily.SelectedIndex = verdanaCount;
            else if(cbFontFamily.Items.Count > 0)
                cbFontFamily.SelectedIndex = 0;
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    "No usable fonts found on your computer",
                    "No Fonts Available");
                throw new System.Exception("No usable fonts found on your computer");
            }
           
        }

        private void btnReplace_Click(object sender, System.EventArgs e)
        {
            if (cbFontFamily.SelectedIndex != -1)
            {
                mNewFont = cbFontFamily.Items[cbFontFamily.SelectedIndex].ToString();
                this.Hide();
            }
        }
    }
}
