namespace Formatic.UserInterface
{
    partial class DesignPrintUI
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

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAs = new System.Windows.Forms.ToolStripButton();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPaste = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.btnAddText = new System.Windows.Forms.ToolStripButton();
            this.btnAddImage = new System.Windows.Forms.ToolStripButton();
            this.btnRotate = new System.Windows.Forms.ToolStripButton();
            this.mnuAlign = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAddPrintArea = new System.Windows.Forms.ToolStripButton();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.editLayers = new System.Windows.Forms.ToolStripButton();
            this.btnDatabase = new System.Windows.Forms.ToolStripButton();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.mnuAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignMiddleCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.cbFontFamilies = new System.Windows.Forms.ComboBox();
            this.cbFontSizes = new System.Windows.Forms.ComboBox();
            this.btnBold = new System.Windows.Forms.CheckBox();
            this.btnItalic = new System.Windows.Forms.CheckBox();
            this.btnUnderline = new System.Windows.Forms.CheckBox();
            this.btnAlignLeft = new System.Windows.Forms.CheckBox();
            this.btnAlignCenter = new System.Windows.Forms.CheckBox();
            this.btnAlignRight = new System.Windows.Forms.CheckBox();
            this.lblXCoordinateName = new System.Windows.Forms.Label();
            this.txtXCoordinate = new System.Windows.Forms.TextBox();
            this.lblXUnit = new System.Windows.Forms.Label();
            this.lblYCoordinateName = new System.Windows.Forms.Label();
            this.txtYCoordinate = new System.Windows.Forms.TextBox();
            this.lblYUnit = new System.Windows.Forms.Label();
            this.lblWidthName = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidthUnit = new System.Windows.Forms.Label();
            this.lblHeightName = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeightUnit = new System.Windows.Forms.Label();
            this.lblAngleName = new System.Windows.Forms.Label();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.lblMouseLocation = new System.Windows.Forms.Label();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.barToolbarTextFont = new System.Windows.Forms.FlowLayoutPanel();
            this.barToolbarPosition = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlDesignArea = new System.Windows.Forms.Panel();
            this.hScrollDesign = new System.Windows.Forms.HScrollBar();
            this.vScrollDesign = new System.Windows.Forms.VScrollBar();
            this.sliderZoom = new Veldetro.CustomUIControls.CustomTrackbar();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusPanel = new System.Windows.Forms.StatusBarPanel();
            this.progressPanel = new Formatic.UserInterface.UserInterface.Printing.StatusBarProgressPanel();
            // The design panel reads the zoom slider when it is made.
            this.mPnlDesign = new DesignPanel(this);
            this.toolStripMain.SuspendLayout();
            this.barToolbarTextFont.SuspendLayout();
            this.barToolbarPosition.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.pnlDesignArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnSave, this.btnSaveAs, this.sep1, this.btnUndo, this.btnCopy, this.btnPaste, this.btnDelete, this.sep2, this.btnSelect, this.btnAddText, this.btnAddImage, this.btnRotate, this.mnuAlign, this.btnAddPrintArea, this.sep3, this.editLayers, this.btnDatabase, this.btnPreview, this.btnPrint });
            this.toolStripMain.Name = "toolStripMain";
            // 
            // barToolbarTextFont
            // 
            this.barToolbarTextFont.AutoSize = true;
            this.barToolbarTextFont.Controls.Add(this.cbFontFamilies);
            this.barToolbarTextFont.Controls.Add(this.cbFontSizes);
            this.barToolbarTextFont.Controls.Add(this.btnBold);
            this.barToolbarTextFont.Controls.Add(this.btnItalic);
            this.barToolbarTextFont.Controls.Add(this.btnUnderline);
            this.barToolbarTextFont.Controls.Add(this.btnAlignLeft);
            this.barToolbarTextFont.Controls.Add(this.btnAlignCenter);
            this.barToolbarTextFont.Controls.Add(this.btnAlignRight);
            this.barToolbarTextFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.barToolbarTextFont.Name = "barToolbarTextFont";
            this.barToolbarTextFont.Visible = false;
            // 
            // barToolbarPosition
            // 
            this.barToolbarPosition.AutoSize = true;
            this.barToolbarPosition.Controls.Add(this.lblXCoordinateName);
            this.barToolbarPosition.Controls.Add(this.txtXCoordinate);
            this.barToolbarPosition.Controls.Add(this.lblXUnit);
            this.barToolbarPosition.Controls.Add(this.lblYCoordinateName);
            this.barToolbarPosition.Controls.Add(this.txtYCoordinate);
            this.barToolbarPosition.Controls.Add(this.lblYUnit);
            this.barToolbarPosition.Controls.Add(this.lblWidthName);
            this.barToolbarPosition.Controls.Add(this.txtWidth);
            this.barToolbarPosition.Controls.Add(this.lblWidthUnit);
            this.barToolbarPosition.Controls.Add(this.lblHeightName);
            this.barToolbarPosition.Controls.Add(this.txtHeight);
            this.barToolbarPosition.Controls.Add(this.lblHeightUnit);
            this.barToolbarPosition.Controls.Add(this.lblAngleName);
            this.barToolbarPosition.Controls.Add(this.txtAngle);
            this.barToolbarPosition.Controls.Add(this.lblMouseLocation);
            this.barToolbarPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.barToolbarPosition.Name = "barToolbarPosition";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Text = "Undo";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Text = "Paste";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sep2
            // 
            this.sep2.Name = "sep2";
            // 
            // btnSelect
            // 
            this.btnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnAddText
            // 
            this.btnAddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Text = "Text";
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnAddImage
            // 
            this.btnAddImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Text = "Image";
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Text = "Rotate";
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // mnuAlign
            // 
            this.mnuAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAlignLeft, this.mnuAlignCenter, this.mnuAlignRight, this.mnuAlignTop, this.mnuAlignMiddle, this.mnuAlignBottom, this.mnuAlignMiddleCenter });
            this.mnuAlign.Name = "mnuAlign";
            this.mnuAlign.Text = "Align";
            this.mnuAlign.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.alignMenu_DropDownItemClicked);
            // 
            // btnAddPrintArea
            // 
            this.btnAddPrintArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddPrintArea.Name = "btnAddPrintArea";
            this.btnAddPrintArea.Text = "Print area";
            this.btnAddPrintArea.Click += new System.EventHandler(this.btnAddPrintArea_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            // 
            // editLayers
            // 
            this.editLayers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editLayers.Name = "editLayers";
            this.editLayers.Text = "Layers";
            this.editLayers.CheckOnClick = true;
            this.editLayers.Click += new System.EventHandler(this.editLayers_Click);
            // 
            // btnDatabase
            // 
            this.btnDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Text = "Database";
            this.btnDatabase.Click += new System.EventHandler(this.btnDatabase_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // mnuAlignLeft
            // 
            this.mnuAlignLeft.Name = "mnuAlignLeft";
            this.mnuAlignLeft.Text = "Left";
            // 
            // mnuAlignCenter
            // 
            this.mnuAlignCenter.Name = "mnuAlignCenter";
            this.mnuAlignCenter.Text = "Center";
            // 
            // mnuAlignRight
            // 
            this.mnuAlignRight.Name = "mnuAlignRight";
            this.mnuAlignRight.Text = "Right";
            // 
            // mnuAlignTop
            // 
            this.mnuAlignTop.Name = "mnuAlignTop";
            this.mnuAlignTop.Text = "Top";
            // 
            // mnuAlignMiddle
            // 
            this.mnuAlignMiddle.Name = "mnuAlignMiddle";
            this.mnuAlignMiddle.Text = "Middle";
            // 
            // mnuAlignBottom
            // 
            this.mnuAlignBottom.Name = "mnuAlignBottom";
            this.mnuAlignBottom.Text = "Bottom";
            // 
            // mnuAlignMiddleCenter
            // 
            this.mnuAlignMiddleCenter.Name = "mnuAlignMiddleCenter";
            this.mnuAlignMiddleCenter.Text = "Middle center";
            // 
            // cbFontFamilies
            // 
            this.cbFontFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontFamilies.Name = "cbFontFamilies";
            this.cbFontFamilies.Size = new System.Drawing.Size(180, 21);
            this.cbFontFamilies.SelectionChangeCommitted += new System.EventHandler(this.cbFontFamilies_SelectionChangeCommitted);
            // 
            // cbFontSizes
            // 
            this.cbFontSizes.Items.AddRange(new object[] { "8", "10", "12", "14", "16", "18", "20", "24", "28", "36", "48", "72", "96" });
            this.cbFontSizes.Name = "cbFontSizes";
            this.cbFontSizes.Size = new System.Drawing.Size(55, 21);
            this.cbFontSizes.SelectionChangeCommitted += new System.EventHandler(this.cbFontSizes_SelectionChangeCommitted);
            this.cbFontSizes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbFontSizes_KeyDown);
            // 
            // btnBold
            // 
            this.btnBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnBold.AutoSize = true;
            this.btnBold.Name = "btnBold";
            this.btnBold.Text = "B";
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnItalic.AutoSize = true;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Text = "I";
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnUnderline.AutoSize = true;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Text = "U";
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnAlignLeft.AutoCheck = false;
            this.btnAlignLeft.AutoSize = true;
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Text = "Left";
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnAlignCenter.AutoCheck = false;
            this.btnAlignCenter.AutoSize = true;
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Text = "Center";
            this.btnAlignCenter.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnAlignRight.AutoCheck = false;
            this.btnAlignRight.AutoSize = true;
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Text = "Right";
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // lblXCoordinateName
            // 
            this.lblXCoordinateName.AutoSize = true;
            this.lblXCoordinateName.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblXCoordinateName.Name = "lblXCoordinateName";
            this.lblXCoordinateName.Text = "X:";
            // 
            // txtXCoordinate
            // 
            this.txtXCoordinate.Name = "txtXCoordinate";
            this.txtXCoordinate.Size = new System.Drawing.Size(55, 20);
            this.txtXCoordinate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblXUnit
            // 
            this.lblXUnit.AutoSize = true;
            this.lblXUnit.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblXUnit.Name = "lblXUnit";
            this.lblXUnit.Text = "mm";
            // 
            // lblYCoordinateName
            // 
            this.lblYCoordinateName.AutoSize = true;
            this.lblYCoordinateName.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblYCoordinateName.Name = "lblYCoordinateName";
            this.lblYCoordinateName.Text = "Y:";
            // 
            // txtYCoordinate
            // 
            this.txtYCoordinate.Name = "txtYCoordinate";
            this.txtYCoordinate.Size = new System.Drawing.Size(55, 20);
            this.txtYCoordinate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblYUnit
            // 
            this.lblYUnit.AutoSize = true;
            this.lblYUnit.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblYUnit.Name = "lblYUnit";
            this.lblYUnit.Text = "mm";
            // 
            // lblWidthName
            // 
            this.lblWidthName.AutoSize = true;
            this.lblWidthName.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblWidthName.Name = "lblWidthName";
            this.lblWidthName.Text = "W:";
            // 
            // txtWidth
            // 
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(55, 20);
            this.txtWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblWidthUnit
            // 
            this.lblWidthUnit.AutoSize = true;
            this.lblWidthUnit.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblWidthUnit.Name = "lblWidthUnit";
            this.lblWidthUnit.Text = "mm";
            // 
            // lblHeightName
            // 
            this.lblHeightName.AutoSize = true;
            this.lblHeightName.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblHeightName.Name = "lblHeightName";
            this.lblHeightName.Text = "H:";
            // 
            // txtHeight
            // 
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(55, 20);
            this.txtHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblHeightUnit
            // 
            this.lblHeightUnit.AutoSize = true;
            this.lblHeightUnit.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblHeightUnit.Name = "lblHeightUnit";
            this.lblHeightUnit.Text = "mm";
            // 
            // lblAngleName
            // 
            this.lblAngleName.AutoSize = true;
            this.lblAngleName.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblAngleName.Name = "lblAngleName";
            this.lblAngleName.Text = "Angle:";
            // 
            // txtAngle
            // 
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(55, 20);
            this.txtAngle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblMouseLocation
            // 
            this.lblMouseLocation.AutoSize = true;
            this.lblMouseLocation.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.lblMouseLocation.Name = "lblMouseLocation";
            this.lblMouseLocation.Text = "";
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pnlDesignArea);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Name = "pnlWork";
            // 
            // pnlDesignArea
            // 
            this.pnlDesignArea.Controls.Add(this.mPnlDesign);
            this.pnlDesignArea.Controls.Add(this.hScrollDesign);
            this.pnlDesignArea.Controls.Add(this.vScrollDesign);
            this.pnlDesignArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesignArea.Name = "pnlDesignArea";
            // 
            // mPnlDesign
            // 
            this.mPnlDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPnlDesign.Name = "mPnlDesign";
            this.mPnlDesign.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlDesign_MouseDown);
            // 
            // hScrollDesign
            // 
            this.hScrollDesign.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollDesign.Name = "hScrollDesign";
            this.hScrollDesign.ValueChanged += new System.EventHandler(this.designView_Changed);
            // 
            // vScrollDesign
            // 
            this.vScrollDesign.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollDesign.Name = "vScrollDesign";
            this.vScrollDesign.ValueChanged += new System.EventHandler(this.designView_Changed);
            // 
            // sliderZoom
            // 
            this.sliderZoom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sliderZoom.Name = "sliderZoom";
            this.sliderZoom.Size = new System.Drawing.Size(900, 30);
            this.sliderZoom.ValueChanged += new Veldetro.CustomUIControls.CustomTrackbar.ValueChangedEventHandler(this.designView_Changed);
            // 
            // statusBar
            // 
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.statusPanel, this.progressPanel });
            this.statusBar.ShowPanels = true;
            // 
            // statusPanel
            // 
            this.statusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusPanel.Name = "statusPanel";
            // 
            // progressPanel
            // 
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Width = 260;
            // 
            // DesignPrintUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.sliderZoom);
            this.Controls.Add(this.barToolbarPosition);
            this.Controls.Add(this.barToolbarTextFont);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusBar);
            this.Name = "DesignPrintUI";
            this.Size = new System.Drawing.Size(900, 600);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.barToolbarTextFont.ResumeLayout(false);
            this.barToolbarTextFont.PerformLayout();
            this.barToolbarPosition.ResumeLayout(false);
            this.barToolbarPosition.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlDesignArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnSaveAs;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator sep2;
        internal System.Windows.Forms.ToolStripButton btnSelect;
        internal System.Windows.Forms.ToolStripButton btnAddText;
        internal System.Windows.Forms.ToolStripButton btnAddImage;
        internal System.Windows.Forms.ToolStripButton btnRotate;
        private System.Windows.Forms.ToolStripDropDownButton mnuAlign;
        private System.Windows.Forms.ToolStripButton btnAddPrintArea;
        private System.Windows.Forms.ToolStripSeparator sep3;
        internal System.Windows.Forms.ToolStripButton editLayers;
        private System.Windows.Forms.ToolStripButton btnDatabase;
        private System.Windows.Forms.ToolStripButton btnPreview;
        internal System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignLeft;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignCenter;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignRight;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignTop;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignMiddle;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignBottom;
        private System.Windows.Forms.ToolStripMenuItem mnuAlignMiddleCenter;
        internal System.Windows.Forms.ComboBox cbFontFamilies;
        internal System.Windows.Forms.ComboBox cbFontSizes;
        internal System.Windows.Forms.CheckBox btnBold;
        internal System.Windows.Forms.CheckBox btnItalic;
        internal System.Windows.Forms.CheckBox btnUnderline;
        internal System.Windows.Forms.CheckBox btnAlignLeft;
        internal System.Windows.Forms.CheckBox btnAlignCenter;
        internal System.Windows.Forms.CheckBox btnAlignRight;
        private System.Windows.Forms.Label lblXCoordinateName;
        internal System.Windows.Forms.TextBox txtXCoordinate;
        internal System.Windows.Forms.Label lblXUnit;
        private System.Windows.Forms.Label lblYCoordinateName;
        internal System.Windows.Forms.TextBox txtYCoordinate;
        internal System.Windows.Forms.Label lblYUnit;
        private System.Windows.Forms.Label lblWidthName;
        internal System.Windows.Forms.TextBox txtWidth;
        internal System.Windows.Forms.Label lblWidthUnit;
        private System.Windows.Forms.Label lblHeightName;
        internal System.Windows.Forms.TextBox txtHeight;
        internal System.Windows.Forms.Label lblHeightUnit;
        private System.Windows.Forms.Label lblAngleName;
        internal System.Windows.Forms.TextBox txtAngle;
        internal System.Windows.Forms.Label lblMouseLocation;
        private System.Windows.Forms.ToolStrip toolStripMain;
        internal System.Windows.Forms.FlowLayoutPanel barToolbarTextFont;
        private System.Windows.Forms.FlowLayoutPanel barToolbarPosition;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlDesignArea;
        private System.Windows.Forms.HScrollBar hScrollDesign;
        private System.Windows.Forms.VScrollBar vScrollDesign;
        internal Veldetro.CustomUIControls.CustomTrackbar sliderZoom;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.StatusBarPanel statusPanel;
        private Formatic.UserInterface.UserInterface.Printing.StatusBarProgressPanel progressPanel;
        internal DesignPanel mPnlDesign;
    }
}
