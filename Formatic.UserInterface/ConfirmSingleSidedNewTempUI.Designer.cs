using Formatic.UserInterface;
namespace Formatic.UserInterface
{
    partial class ConfirmSingleSidedNewTempUI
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
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmSingleSidedNewTempUI));
            tblMain = new System.Windows.Forms.TableLayoutPanel();
            pnlRounded = new System.Windows.Forms.Panel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            lblColor = new System.Windows.Forms.Label();
            lblSoftness = new System.Windows.Forms.Label();
            lblMaterial = new System.Windows.Forms.Label();
            cbColor = new System.Windows.Forms.ComboBox();
            txtName = new System.Windows.Forms.TextBox();
            lblName = new System.Windows.Forms.Label();
            cbSoftness = new System.Windows.Forms.ComboBox();
            cbMaterial = new System.Windows.Forms.ComboBox();
            pnlImage = new System.Windows.Forms.Panel();
            lblFrontWidth = new System.Windows.Forms.Label();
            lblLength = new System.Windows.Forms.Label();
            pnlButtons = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            btnBack = new System.Windows.Forms.Button();
            tblMain.SuspendLayout();
            pnlRounded.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            panel1.SuspendLayout();
            pnlImage.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tblMain
            // 
            tblMain.ColumnCount = 3;
            tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tblMain.Controls.Add(pnlRounded, 1, 1);
            tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tblMain.Location = new System.Drawing.Point(0, 0);
            tblMain.Name = "tblMain";
            tblMain.RowCount = 3;
            tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tblMain.Size = new System.Drawing.Size(900, 600);
            tblMain.TabIndex = 2;
            // 
            // pnlRounded
            // 
            pnlRounded.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pnlRounded.BackColor = System.Drawing.Color.Transparent;
            pnlRounded.Controls.Add(tableLayoutPanel2);
            pnlRounded.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlRounded.Location = new System.Drawing.Point(43, 43);
            pnlRounded.Name = "pnlRounded";
            pnlRounded.Size = new System.Drawing.Size(814, 504);
            pnlRounded.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            tableLayoutPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(tableLayoutPanel3, 0, 1);
            tableLayoutPanel2.Controls.Add(pnlButtons, 0, 2);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel2.Size = new System.Drawing.Size(814, 504);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(panel1, 0, 0);
            tableLayoutPanel3.Controls.Add(pnlImage, 1, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 43);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(808, 408);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(lblColor);
            panel1.Controls.Add(lblSoftness);
            panel1.Controls.Add(lblMaterial);
            panel1.Controls.Add(cbColor);
            panel1.Controls.Add(txtName);
            panel1.Controls.Add(lblName);
            panel1.Controls.Add(cbSoftness);
            panel1.Controls.Add(cbMaterial);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(194, 402);
            panel1.TabIndex = 0;
            // 
            // lblColor
            // 
            lblColor.AutoSize = true;
            lblColor.Location = new System.Drawing.Point(15, 135);
            lblColor.Name = "lblColor";
            lblColor.Size = new System.Drawing.Size(34, 13);
            lblColor.TabIndex = 6;
            lblColor.Text = "Color:";
            lblColor.Visible = false;
            // 
            // lblSoftness
            // 
            lblSoftness.AutoSize = true;
            lblSoftness.Location = new System.Drawing.Point(15, 83);
            lblSoftness.Name = "lblSoftness";
            lblSoftness.Size = new System.Drawing.Size(47, 13);
            lblSoftness.TabIndex = 5;
            lblSoftness.Text = "Margins:";
            // 
            // lblMaterial
            // 
            lblMaterial.AutoSize = true;
            lblMaterial.Location = new System.Drawing.Point(15, 36);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new System.Drawing.Size(47, 13);
            lblMaterial.TabIndex = 4;
            lblMaterial.Text = "Material:";
            lblMaterial.Visible = false;
            // 
            // cbColor
            // 
            cbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbColor.FormattingEnabled = true;
            cbColor.Items.AddRange(new object[] { "Color" });
            cbColor.Location = new System.Drawing.Point(18, 151);
            cbColor.Name = "cbColor";
            cbColor.Size = new System.Drawing.Size(153, 21);
            cbColor.TabIndex = 2;
            cbColor.Visible = false;
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(18, 201);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(153, 20);
            txtName.TabIndex = 3;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(15, 186);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(83, 13);
            lblName.TabIndex = 2;
            lblName.Text = "Template name:";
            // 
            // cbSoftness
            // 
            cbSoftness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSoftness.FormattingEnabled = true;
            cbSoftness.Items.AddRange(new object[] { "Narrow (8mm)", "Standard (19mm)" });
            cbSoftness.Location = new System.Drawing.Point(18, 99);
            cbSoftness.Name = "cbSoftness";
            cbSoftness.Size = new System.Drawing.Size(153, 21);
            cbSoftness.TabIndex = 1;
            // 
            // cbMaterial
            // 
            cbMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbMaterial.FormattingEnabled = true;
            cbMaterial.IntegralHeight = false;
            cbMaterial.Items.AddRange(new object[] { "Cardboard", "Leather", "Plastic" });
            cbMaterial.Location = new System.Drawing.Point(18, 52);
            cbMaterial.MaxDropDownItems = 4;
            cbMaterial.Name = "cbMaterial";
            cbMaterial.Size = new System.Drawing.Size(153, 21);
            cbMaterial.TabIndex = 0;
            cbMaterial.Tag = "";
            cbMaterial.Visible = false;
            // 
            // pnlImage
            // 
            pnlImage.BackgroundImage = (System.Drawing.Image)resources.GetObject("pnlImage.BackgroundImage");
            pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pnlImage.Controls.Add(lblFrontWidth);
            pnlImage.Controls.Add(lblLength);
            pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlImage.Location = new System.Drawing.Point(203, 3);
            pnlImage.Name = "pnlImage";
            pnlImage.Size = new System.Drawing.Size(602, 402);
            pnlImage.TabIndex = 1;
            // 
            // lblFrontWidth
            // 
            lblFrontWidth.AutoSize = true;
            lblFrontWidth.Location = new System.Drawing.Point(216, 303);
            lblFrontWidth.Name = "lblFrontWidth";
            lblFrontWidth.Size = new System.Drawing.Size(35, 13);
            lblFrontWidth.TabIndex = 11;
            lblFrontWidth.Text = "label1";
            // 
            // lblLength
            // 
            lblLength.AutoSize = true;
            lblLength.Location = new System.Drawing.Point(94, 143);
            lblLength.Name = "lblLength";
            lblLength.Size = new System.Drawing.Size(35, 13);
            lblLength.TabIndex = 9;
            lblLength.Text = "label1";
            // 
            // pnlButtons
            // 
            pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Controls.Add(btnBack);
            pnlButtons.Location = new System.Drawing.Point(530, 462);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(281, 39);
            pnlButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(193, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSave.Location = new System.Drawing.Point(94, 8);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 22);
            btnSave.TabIndex = 5;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnBack
            // 
            btnBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnBack.Location = new System.Drawing.Point(13, 8);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(75, 22);
            btnBack.TabIndex = 4;
            btnBack.Text = "< Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            // 
            // ConfirmSingleSidedNewTempUI
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(246, 247, 247);
            Controls.Add(tblMain);
            Name = "ConfirmSingleSidedNewTempUI";
            Size = new System.Drawing.Size(900, 600);
            Load += Dimensions1NewTempUI_Load;
            tblMain.ResumeLayout(false);
            pnlRounded.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            pnlImage.ResumeLayout(false);
            pnlImage.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlRounded;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbSoftness;
        private System.Windows.Forms.Label lblFrontWidth;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cbColor;
        internal System.Windows.Forms.Panel pnlImage;
        internal System.Windows.Forms.ComboBox cbMaterial;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblSoftness;
        private System.Windows.Forms.Label lblMaterial;
        #endregion
    }
}
