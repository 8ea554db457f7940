namespace Formatic.UserInterface
{
    partial class HelpUI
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
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ctrlBrowser = new System.Windows.Forms.WebBrowser();
            this.splitContainterHelp = new System.Windows.Forms.SplitContainer();
            this.tabControlHelp = new System.Windows.Forms.TabControl();
            this.tbContents = new System.Windows.Forms.TabPage();
            this.tvContents = new System.Windows.Forms.TreeView();
            this.tbIndex = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTypeKeyword = new System.Windows.Forms.Label();
            this.tvIndex = new System.Windows.Forms.TreeView();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnDisplay = new System.Windows.Forms.Button();
            this.tbUserGuide = new System.Windows.Forms.TabPage();
            this.btnUserGuide = new System.Windows.Forms.Button();
            this.splitContainterHelp.Panel1.SuspendLayout();
            this.splitContainterHelp.Panel2.SuspendLayout();
            this.splitContainterHelp.SuspendLayout();
            this.tabControlHelp.SuspendLayout();
            this.tbContents.SuspendLayout();
            this.tbIndex.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbUserGuide.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlBrowser
            // 
            this.ctrlBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlBrowser.Location = new System.Drawing.Point(0, 0);
            this.ctrlBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.ctrlBrowser.Name = "ctrlBrowser";
            this.ctrlBrowser.Size = new System.Drawing.Size(584, 436);
            this.ctrlBrowser.TabIndex = 0;
            // 
            // splitContainterHelp
            // 
            this.splitContainterHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainterHelp.Location = new System.Drawing.Point(0, 0);
            this.splitContainterHelp.Name = "splitContainterHelp";
            this.splitContainterHelp.Panel1.Controls.Add(this.tabControlHelp);
            this.splitContainterHelp.Panel2.Controls.Add(this.ctrlBrowser);
            this.splitContainterHelp.Size = new System.Drawing.Size(788, 436);
            this.splitContainterHelp.SplitterDistance = 200;
            this.splitContainterHelp.TabIndex = 1;
            // 
            // tabControlHelp
            // 
            this.tabControlHelp.Controls.Add(this.tbContents);
            this.tabControlHelp.Controls.Add(this.tbIndex);
            this.tabControlHelp.Controls.Add(this.tbUserGuide);
            this.tabControlHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlHelp.Location = new System.Drawing.Point(0, 0);
            this.tabControlHelp.Name = "tabControlHelp";
            this.tabControlHelp.SelectedIndex = 0;
            this.tabControlHelp.Size = new System.Drawing.Size(200, 436);
            this.tabControlHelp.TabIndex = 0;
            // 
            // tbContents
            // 
            this.tbContents.Controls.Add(this.tvContents);
            this.tbContents.Location = new System.Drawing.Point(4, 22);
            this.tbContents.Name = "tbContents";
            this.tbContents.Padding = new System.Windows.Forms.Padding(3);
            this.tbContents.Size = new System.Drawing.Size(192, 410);
            this.tbContents.TabIndex = 0;
            this.tbContents.Text = "Contents";
            this.tbContents.UseVisualStyleBackColor = true;
            // 
            // tvContents
            // 
            this.tvContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvContents.Location = new System.Drawing.Point(3, 3);
            this.tvContents.Name = "tvContents";
            this.tvContents.Size = new System.Drawing.Size(186, 404);
            this.tvContents.TabIndex = 0;
            this.tvContents.DoubleClick += new System.EventHandler(this.tvContents_DoubleClick);
            // 
            // tbIndex
            // 
            this.tbIndex.Controls.Add(this.tableLayoutPanel1);
            this.tbIndex.Location = new System.Drawing.Point(4, 22);
            this.tbIndex.Name = "tbIndex";
            this.tbIndex.Padding = new System.Windows.Forms.Padding(3);
            this.tbIndex.Size = new System.Drawing.Size(192, 410);
            this.tbIndex.TabIndex = 1;
            this.tbIndex.Text = "Index";
            this.tbIndex.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblTypeKeyword, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tvIndex, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtKeyword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDisplay, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(186, 404);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblTypeKeyword
            // 
            this.lblTypeKeyword.AutoSize = true;
            this.lblTypeKeyword.Location = new System.Drawing.Point(3, 3);
            this.lblTypeKeyword.Margin = new System.Windows.Forms.Padding(3);
            this.lblTypeKeyword.Name = "lblTypeKeyword";
            this.lblTypeKeyword.Size = new System.Drawing.Size(138, 13);
            this.lblTypeKeyword.TabIndex = 0;
            this.lblTypeKeyword.Text = "Type in the keyword to find:";
            // 
            // tvIndex
            // 
            this.tvIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIndex.HideSelection = false;
            this.tvIndex.Location = new System.Drawing.Point(3, 53);
            this.tvIndex.Name = "tvIndex";
            this.tvIndex.Size = new System.Drawing.Size(180, 318);
            this.tvIndex.TabIndex = 0;
            this.tvIndex.DoubleClick += new System.EventHandler(this.tvIndex_DoubleClick);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeyword.Location = new System.Drawing.Point(3, 23);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(180, 20);
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.TextChanged += new System.EventHandler(this.txtKeyword_TextChanged);
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // btnDisplay
            // 
            this.btnDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisplay.Location = new System.Drawing.Point(98, 377);
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.Size = new System.Drawing.Size(85, 24);
            this.btnDisplay.TabIndex = 2;
            this.btnDisplay.Text = "&Display";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
            // 
            // tbUserGuide
            // 
            this.tbUserGuide.Controls.Add(this.btnUserGuide);
            this.tbUserGuide.Location = new System.Drawing.Point(4, 22);
            this.tbUserGuide.Name = "tbUserGuide";
            this.tbUserGuide.Padding = new System.Windows.Forms.Padding(3);
            this.tbUserGuide.Size = new System.Drawing.Size(192, 410);
            this.tbUserGuide.TabIndex = 2;
            this.tbUserGuide.Text = "User Guide";
            this.tbUserGuide.UseVisualStyleBackColor = true;
            // 
            // btnUserGuide
            // 
            this.btnUserGuide.Location = new System.Drawing.Point(7, 7);
            this.btnUserGuide.Name = "btnUserGuide";
            this.btnUserGuide.Size = new System.Drawing.Size(125, 23);
            this.btnUserGuide.TabIndex = 0;
            this.btnUserGuide.Text = "Display User Guide";
            this.btnUserGuide.UseVisualStyleBackColor = true;
            this.btnUserGuide.Click += new System.EventHandler(this.btnUserGuide_Click);
            // 
            // HelpUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainterHelp);
            this.Name = "HelpUI";
            this.Size = new System.Drawing.Size(788, 436);
            this.splitContainterHelp.Panel1.ResumeLayout(false);
            this.splitContainterHelp.Panel2.ResumeLayout(false);
            this.splitContainterHelp.ResumeLayout(false);
            this.tabControlHelp.ResumeLayout(false);
            this.tbContents.ResumeLayout(false);
            this.tbIndex.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tbUserGuide.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.WebBrowser ctrlBrowser;
        private System.Windows.Forms.SplitContainer splitContainterHelp;
        private System.Windows.Forms.TabControl tabControlHelp;
        private System.Windows.Forms.TabPage tbContents;
        private System.Windows.Forms.TabPage tbIndex;
        private System.Windows.Forms.TreeView tvContents;
        private System.Windows.Forms.TreeView tvIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTypeKeyword;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Button btnDisplay;
        private System.Windows.Forms.TabPage tbUserGuide;
        private System.Windows.Forms.Button btnUserGuide;
    }
}
