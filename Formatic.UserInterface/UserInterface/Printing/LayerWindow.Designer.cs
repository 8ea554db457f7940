namespace Formatic.UserInterface.UserInterface.Printing
{
    partial class LayerWindow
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

        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.btnAutoHide = new System.Windows.Forms.Button();
            this.btnCloseLayerWindow = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.cmboLayerMaterial = new System.Windows.Forms.ComboBox();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.pnlTable = new System.Windows.Forms.Panel();
            this.tableLayerLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblLayerNumber = new System.Windows.Forms.Label();
            this.lblVisible = new System.Windows.Forms.Label();
            this.lblFoilName = new System.Windows.Forms.Label();
            this.lblPrintActive = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnDeleteLayer = new System.Windows.Forms.Button();
            this.btnAddLayer = new System.Windows.Forms.Button();
            this.pnlTitle.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTable.SuspendLayout();
            this.tableLayerLayoutPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTitle.Controls.Add(this.btnAutoHide);
            this.pnlTitle.Controls.Add(this.btnCloseLayerWindow);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(260, 23);
            this.pnlTitle.TabIndex = 25;
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            // 
            // btnAutoHide
            // 
            this.btnAutoHide.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAutoHide.Image = global::Formatic.UserInterface.Properties.Resources.unpin;
            this.btnAutoHide.Location = new System.Drawing.Point(208, 0);
            this.btnAutoHide.Name = "btnAutoHide";
            this.btnAutoHide.Size = new System.Drawing.Size(25, 21);
            this.btnAutoHide.TabIndex = 23;
            this.btnAutoHide.UseVisualStyleBackColor = true;
            this.btnAutoHide.Click += new System.EventHandler(this.btnAutoHide_Click);
            // 
            // btnCloseLayerWindow
            // 
            this.btnCloseLayerWindow.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCloseLayerWindow.Location = new System.Drawing.Point(233, 0);
            this.btnCloseLayerWindow.Name = "btnCloseLayerWindow";
            this.btnCloseLayerWindow.Size = new System.Drawing.Size(25, 21);
            this.btnCloseLayerWindow.TabIndex = 22;
            this.btnCloseLayerWindow.Text = "X";
            this.btnCloseLayerWindow.UseVisualStyleBackColor = true;
            this.btnCloseLayerWindow.Click += new System.EventHandler(this.btnCloseLayerWindow_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblTitle.Location = new System.Drawing.Point(1, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(87, 18);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "Layer Window";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBottom.Controls.Add(this.cmboLayerMaterial);
            this.pnlBottom.Controls.Add(this.lblMaterial);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 385);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(260, 40);
            this.pnlBottom.TabIndex = 34;
            this.pnlBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            // 
            // cmboLayerMaterial
            // 
            this.cmboLayerMaterial.FormattingEnabled = true;
            this.cmboLayerMaterial.Location = new System.Drawing.Point(86, 10);
            this.cmboLayerMaterial.Name = "cmboLayerMaterial";
            this.cmboLayerMaterial.Size = new System.Drawing.Size(151, 21);
            this.cmboLayerMaterial.TabIndex = 9;
            this.cmboLayerMaterial.TextChanged += new System.EventHandler(this.cmboLayerMaterial_TextChanged);
            // Mono keeps the text when the list is cleared, so choosing the same material again for
            // the next design changes only the selection.
            this.cmboLayerMaterial.SelectedIndexChanged += new System.EventHandler(this.cmboLayerMaterial_TextChanged);
            // 
            // lblMaterial
            // 
            this.lblMaterial.AutoSize = true;
            this.lblMaterial.Location = new System.Drawing.Point(2, 12);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(44, 13);
            this.lblMaterial.TabIndex = 2;
            this.lblMaterial.Text = "Material";
            // 
            // pnlTable
            // 
            this.pnlTable.AutoScroll = true;
            this.pnlTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTable.Controls.Add(this.tableLayerLayoutPanel);
            this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTable.Location = new System.Drawing.Point(0, 83);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(260, 302);
            this.pnlTable.TabIndex = 35;
            this.pnlTable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            // 
            // tableLayerLayoutPanel
            // 
            this.tableLayerLayoutPanel.AutoSize = true;
            this.tableLayerLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayerLayoutPanel.ColumnCount = 4;
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayerLayoutPanel.Controls.Add(this.lblLayerNumber, 0, 0);
            this.tableLayerLayoutPanel.Controls.Add(this.lblVisible, 2, 0);
            this.tableLayerLayoutPanel.Controls.Add(this.lblFoilName, 1, 0);
            this.tableLayerLayoutPanel.Controls.Add(this.lblPrintActive, 3, 0);
            this.tableLayerLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayerLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayerLayoutPanel.Name = "tableLayerLayoutPanel";
            this.tableLayerLayoutPanel.RowCount = 1;
            this.tableLayerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayerLayoutPanel.Size = new System.Drawing.Size(258, 25);
            this.tableLayerLayoutPanel.TabIndex = 25;
            this.tableLayerLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayerLayoutPanel_CellPaint);
            this.tableLayerLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            this.tableLayerLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayerLayoutPanel_MouseClick);
            // 
            // lblLayerNumber
            // 
            this.lblLayerNumber.AutoSize = true;
            this.lblLayerNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLayerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLayerNumber.Location = new System.Drawing.Point(3, 0);
            this.lblLayerNumber.Name = "lblLayerNumber";
            this.lblLayerNumber.Size = new System.Drawing.Size(38, 25);
            this.lblLayerNumber.TabIndex = 15;
            this.lblLayerNumber.Text = "Layer";
            this.lblLayerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVisible
            // 
            this.lblVisible.AutoSize = true;
            this.lblVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisible.Location = new System.Drawing.Point(118, 0);
            this.lblVisible.Name = "lblVisible";
            this.lblVisible.Size = new System.Drawing.Size(44, 25);
            this.lblVisible.TabIndex = 16;
            this.lblVisible.Text = "Visible";
            this.lblVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFoilName
            // 
            this.lblFoilName.AutoSize = true;
            this.lblFoilName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFoilName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFoilName.Location = new System.Drawing.Point(47, 0);
            this.lblFoilName.Name = "lblFoilName";
            this.lblFoilName.Size = new System.Drawing.Size(65, 25);
            this.lblFoilName.TabIndex = 17;
            this.lblFoilName.Text = "Foil Group";
            this.lblFoilName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrintActive
            // 
            this.lblPrintActive.AutoSize = true;
            this.lblPrintActive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrintActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrintActive.Location = new System.Drawing.Point(168, 0);
            this.lblPrintActive.Name = "lblPrintActive";
            this.lblPrintActive.Size = new System.Drawing.Size(87, 25);
            this.lblPrintActive.TabIndex = 18;
            this.lblPrintActive.Text = "Print";
            this.lblPrintActive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnMoveDown);
            this.pnlTop.Controls.Add(this.btnMoveUp);
            this.pnlTop.Controls.Add(this.btnDeleteLayer);
            this.pnlTop.Controls.Add(this.btnAddLayer);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 23);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(260, 60);
            this.pnlTop.TabIndex = 26;
            this.pnlTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Image = global::Formatic.UserInterface.Properties.Resources.down;
            this.btnMoveDown.Location = new System.Drawing.Point(8, 33);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(120, 25);
            this.btnMoveDown.TabIndex = 18;
            this.btnMoveDown.Text = "Move Layer Down";
            this.btnMoveDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnDown1_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Image = global::Formatic.UserInterface.Properties.Resources.up;
            this.btnMoveUp.Location = new System.Drawing.Point(8, 2);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(120, 25);
            this.btnMoveUp.TabIndex = 17;
            this.btnMoveUp.Text = "Move Layer Up";
            this.btnMoveUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnUp1_Click);
            // 
            // btnDeleteLayer
            // 
            this.btnDeleteLayer.Image = global::Formatic.UserInterface.Properties.Resources.Delete;
            this.btnDeleteLayer.Location = new System.Drawing.Point(132, 33);
            this.btnDeleteLayer.Name = "btnDeleteLayer";
            this.btnDeleteLayer.Size = new System.Drawing.Size(110, 25);
            this.btnDeleteLayer.TabIndex = 16;
            this.btnDeleteLayer.Text = "Delete Layer";
            this.btnDeleteLayer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteLayer.UseVisualStyleBackColor = true;
            this.btnDeleteLayer.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnAddLayer
            // 
            this.btnAddLayer.Image = global::Formatic.UserInterface.Properties.Resources.AddLayer;
            this.btnAddLayer.Location = new System.Drawing.Point(132, 2);
            this.btnAddLayer.Name = "btnAddLayer";
            this.btnAddLayer.Size = new System.Drawing.Size(110, 25);
            this.btnAddLayer.TabIndex = 15;
            this.btnAddLayer.Text = "Add Layer";
            this.btnAddLayer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddLayer.UseVisualStyleBackColor = true;
            this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
            // 
            // LayerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTitle);
            this.Name = "LayerWindow";
            this.Size = new System.Drawing.Size(260, 425);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerWindow_MouseMove);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTable.ResumeLayout(false);
            this.pnlTable.PerformLayout();
            this.tableLayerLayoutPanel.ResumeLayout(false);
            this.tableLayerLayoutPanel.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.ComboBox cmboLayerMaterial;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.Panel pnlTable;
        private System.Windows.Forms.TableLayoutPanel tableLayerLayoutPanel;
        private System.Windows.Forms.Label lblLayerNumber;
        private System.Windows.Forms.Label lblVisible;
        private System.Windows.Forms.Label lblFoilName;
        private System.Windows.Forms.Label lblPrintActive;
        private System.Windows.Forms.Button btnCloseLayerWindow;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnDeleteLayer;
        private System.Windows.Forms.Button btnAddLayer;
        private System.Windows.Forms.Button btnAutoHide;
    }
}
