using Alreza.UserInterface.Properties;

namespace Alreza.UserInterface
{
    partial class SelectionTemplateUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionTemplateUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkVertical = new System.Windows.Forms.CheckBox();
            this.chkHorizontal = new System.Windows.Forms.CheckBox();
            this.lblPlaceCover = new System.Windows.Forms.Label();
            this.lblSelectTemplate = new System.Windows.Forms.Label();
            this.cbTemplateList = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDesignPrint = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnManageTemplate = new CustomButton();
            this.btnAlrezaWebsite = new CustomButton();
            this.btnCreateNewTemplate = new CustomButton();
            this.btnSystemTemplate = new CustomButton();
            this.btnUser = new CustomButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(100, 179);
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chkVertical);
            this.panel1.Controls.Add(this.chkHorizontal);
            this.panel1.Location = new System.Drawing.Point(13, 174);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 162);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // chkVertical
            // 
            this.chkVertical.AutoCheck = false;
            this.chkVertical.AutoSize = true;
            this.chkVertical.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkVertical.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chkVertical.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.chkVertical.Image = ((System.Drawing.Image)(resources.GetObject("chkVertical.Image")));
            this.chkVertical.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkVertical.Location = new System.Drawing.Point(231, 19);
            this.chkVertical.Name = "chkVertical";
            this.chkVertical.Size = new System.Drawing.Size(165, 110);
            this.chkVertical.TabIndex = 3;
            this.chkVertical.TabStop = false;
            this.chkVertical.Text = "Landscape";
            this.chkVertical.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkVertical.UseVisualStyleBackColor = true;
            this.chkVertical.Visible = false;
            this.chkVertical.MouseLeave += new System.EventHandler(this.chkVertical_MouseLeave);
            this.chkVertical.MouseEnter += new System.EventHandler(this.chkVertical_MouseEnter);
            this.chkVertical.Click += new System.EventHandler(this.chkVertical_Click);
            // 
            // chkHorizontal
            // 
            this.chkHorizontal.AutoCheck = false;
            this.chkHorizontal.AutoSize = true;
            this.chkHorizontal.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkHorizontal.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.chkHorizontal.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.chkHorizontal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.chkHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("chkHorizontal.Image")));
            this.chkHorizontal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkHorizontal.Location = new System.Drawing.Point(21, 19);
            this.chkHorizontal.Name = "chkHorizontal";
            this.chkHorizontal.Size = new System.Drawing.Size(165, 110);
            this.chkHorizontal.TabIndex = 2;
            this.chkHorizontal.TabStop = false;
            this.chkHorizontal.Text = "Portrait";
            this.chkHorizontal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkHorizontal.UseVisualStyleBackColor = true;
            this.chkHorizontal.Visible = false;
            this.chkHorizontal.MouseLeave += new System.EventHandler(this.chkHorizontal_MouseLeave);
            this.chkHorizontal.MouseEnter += new System.EventHandler(this.chkHorizontal_MouseEnter);
            this.chkHorizontal.Click += new System.EventHandler(this.chkHorizontal_Click);
            // 
            // lblPlaceCover
            // 
            this.lblPlaceCover.AutoSize = true;
            this.lblPlaceCover.Font = new System.Drawing.Font("Verdana", 11F);
            this.lblPlaceCover.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPlaceCover.Location = new System.Drawing.Point(9, 139);
            this.lblPlaceCover.Name = "lblPlaceCover";
            this.lblPlaceCover.Size = new System.Drawing.Size(366, 18);
            this.lblPlaceCover.TabIndex = 5;
            this.lblPlaceCover.Text = "Place object on printer in one of following ways:";
            // 
            // lblSelectTemplate
            // 
            this.lblSelectTemplate.AutoSize = true;
            this.lblSelectTemplate.Font = new System.Drawing.Font("Verdana", 11F);
            this.lblSelectTemplate.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSelectTemplate.Location = new System.Drawing.Point(10, 6);
            this.lblSelectTemplate.Name = "lblSelectTemplate";
            this.lblSelectTemplate.Size = new System.Drawing.Size(125, 18);
            this.lblSelectTemplate.TabIndex = 3;
            this.lblSelectTemplate.Text = "Select Template";
            // 
            // cbTemplateList
            // 
            this.cbTemplateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplateList.DropDownWidth = 375;
            this.cbTemplateList.FormattingEnabled = true;
            this.cbTemplateList.Location = new System.Drawing.Point(12, 60);
            this.cbTemplateList.Name = "cbTemplateList";
            this.cbTemplateList.Size = new System.Drawing.Size(325, 21);
            this.cbTemplateList.TabIndex = 1;
            this.cbTemplateList.TabStop = false;
            this.cbTemplateList.SelectedIndexChanged += new System.EventHandler(this.cbTemplateList_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(656, 441);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDesignPrint
            // 
            this.btnDesignPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignPrint.Enabled = false;
            this.btnDesignPrint.Location = new System.Drawing.Point(575, 441);
            this.btnDesignPrint.Name = "btnDesignPrint";
            this.btnDesignPrint.Size = new System.Drawing.Size(75, 22);
            this.btnDesignPrint.TabIndex = 4;
            this.btnDesignPrint.TabStop = false;
            this.btnDesignPrint.Text = "Design Print";
            this.btnDesignPrint.UseVisualStyleBackColor = true;
            this.btnDesignPrint.Click += new System.EventHandler(this.btnDesignPrint_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.btnManageTemplate);
            this.panel2.Controls.Add(this.btnAlrezaWebsite);
            this.panel2.Controls.Add(this.btnCreateNewTemplate);
            this.panel2.Controls.Add(this.btnSystemTemplate);
            this.panel2.Controls.Add(this.btnUser);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.lblPlaceCover);
            this.panel2.Controls.Add(this.lblSelectTemplate);
            this.panel2.Controls.Add(this.cbTemplateList);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(16, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(714, 419);
            this.panel2.TabIndex = 9;
            // 
            // btnManageTemplate
            // 
            this.btnManageTemplate.ButtonText = "Manage Templates";
            this.btnManageTemplate.Checked = false;
            this.btnManageTemplate.Location = new System.Drawing.Point(182, 97);
            this.btnManageTemplate.Name = "btnManageTemplate";
            this.btnManageTemplate.Size = new System.Drawing.Size(165, 23);
            this.btnManageTemplate.TabIndex = 14;
            this.btnManageTemplate.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnManageTemplate_Clicked);
            // 
            // btnAlrezaWebsite
            // 
            this.btnAlrezaWebsite.ButtonText = "Alreza Website";
            this.btnAlrezaWebsite.Checked = false;
            this.btnAlrezaWebsite.Location = new System.Drawing.Point(12, 97);
            this.btnAlrezaWebsite.Name = "btnAlrezaWebsite";
            this.btnAlrezaWebsite.Size = new System.Drawing.Size(165, 23);
            this.btnAlrezaWebsite.TabIndex = 13;
            this.btnAlrezaWebsite.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnAlrezaWebsite_Clicked);
            // 
            // btnCreateNewTemplate
            // 
            this.btnCreateNewTemplate.ButtonText = "Create New";
            this.btnCreateNewTemplate.Checked = false;
            this.btnCreateNewTemplate.Location = new System.Drawing.Point(216, 31);
            this.btnCreateNewTemplate.Name = "btnCreateNewTemplate";
            this.btnCreateNewTemplate.Size = new System.Drawing.Size(96, 23);
            this.btnCreateNewTemplate.TabIndex = 12;
            this.btnCreateNewTemplate.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnCreateNew_Click);
            // 
            // btnSystemTemplate
            // 
            this.btnSystemTemplate.ButtonText = "System";
            this.btnSystemTemplate.Checked = false;
            this.btnSystemTemplate.Location = new System.Drawing.Point(114, 31);
            this.btnSystemTemplate.Name = "btnSystemTemplate";
            this.btnSystemTemplate.Size = new System.Drawing.Size(96, 23);
            this.btnSystemTemplate.TabIndex = 11;
            this.btnSystemTemplate.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btnSystem_Click);
            // 
            // btnUser
            // 
            this.btnUser.ButtonText = "User";
            this.btnUser.Checked = false;
            this.btnUser.Location = new System.Drawing.Point(12, 31);
            this.btnUser.Name = "btnUser";
            this.btnUser.Size = new System.Drawing.Size(96, 23);
            this.btnUser.TabIndex = 10;
            this.btnUser.Clicked += new Formatic.UserInterface.ClickEventHandler(this.btUser_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alreza.UserInterface.Properties.Resources.PrintingDirection1;
            this.pictureBox1.Location = new System.Drawing.Point(51, 364);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(426, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // SelectionTemplateUI
            // 
            this.AcceptButton = this.btnDesignPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(743, 471);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDesignPrint);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionTemplateUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select template";
            this.Load += new System.EventHandler(this.SelectionTemplateUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkHorizontal;
        private System.Windows.Forms.Label lblPlaceCover;
        private System.Windows.Forms.Label lblSelectTemplate;
        internal System.Windows.Forms.ComboBox cbTemplateList;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDesignPrint;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkVertical;
        private CustomButton btnUser;
        private CustomButton btnCreateNewTemplate;
        private CustomButton btnSystemTemplate;
        private CustomButton btnAlrezaWebsite;
        private CustomButton btnManageTemplate;
    }
}
