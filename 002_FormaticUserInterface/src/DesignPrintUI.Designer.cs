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
            this.btnMaterials = new System.Windows.Forms.ToolStripButton();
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
            this.cbFontFamilies = new System.Windows.Forms.ToolStripComboBox();
            this.cbFontSizes = new System.Windows.Forms.ToolStripComboBox();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.sep4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.btnAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.btnAlignRight = new System.Windows.Forms.ToolStripButton();
            this.lblXCoordinateName = new System.Windows.Forms.ToolStripLabel();
            this.txtXCoordinate = new System.Windows.Forms.ToolStripTextBox();
            this.lblXUnit = new System.Windows.Forms.ToolStripLabel();
            this.lblYCoordinateName = new System.Windows.Forms.ToolStripLabel();
            this.txtYCoordinate = new System.Windows.Forms.ToolStripTextBox();
            this.lblYUnit = new System.Windows.Forms.ToolStripLabel();
            this.lblWidthName = new System.Windows.Forms.ToolStripLabel();
            this.txtWidth = new System.Windows.Forms.ToolStripTextBox();
            this.lblWidthUnit = new System.Windows.Forms.ToolStripLabel();
            this.lblHeightName = new System.Windows.Forms.ToolStripLabel();
            this.txtHeight = new System.Windows.Forms.ToolStripTextBox();
            this.lblHeightUnit = new System.Windows.Forms.ToolStripLabel();
            this.lblAngleName = new System.Windows.Forms.ToolStripLabel();
            this.txtAngle = new System.Windows.Forms.ToolStripTextBox();
            this.sep5 = new System.Windows.Forms.ToolStripSeparator();
            this.lblMouseLocation = new System.Windows.Forms.ToolStripLabel();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.barToolbarTextFont = new System.Windows.Forms.ToolStrip();
            this.barToolbarPosition = new System.Windows.Forms.ToolStrip();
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
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnSave, this.btnSaveAs, this.sep1, this.btnUndo, this.btnCopy, this.btnPaste, this.btnDelete, this.sep2, this.btnSelect, this.btnAddText, this.btnAddImage, this.btnRotate, this.mnuAlign, this.btnAddPrintArea, this.sep3, this.editLayers, this.btnMaterials, this.btnDatabase, this.btnPreview, this.btnPrint });
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // 
            // barToolbarTextFont
            // 
            this.barToolbarTextFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cbFontFamilies, this.cbFontSizes, this.btnBold, this.btnItalic, this.btnUnderline, this.sep4, this.btnAlignLeft, this.btnAlignCenter, this.btnAlignRight });
            this.barToolbarTextFont.Name = "barToolbarTextFont";
            this.barToolbarTextFont.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.barToolbarTextFont.Visible = false;
            // 
            // barToolbarPosition
            // 
            this.barToolbarPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblXCoordinateName, this.txtXCoordinate, this.lblXUnit, this.lblYCoordinateName, this.txtYCoordinate, this.lblYUnit, this.lblWidthName, this.txtWidth, this.lblWidthUnit, this.lblHeightName, this.txtHeight, this.lblHeightUnit, this.lblAngleName, this.txtAngle, this.sep5, this.lblMouseLocation });
            this.barToolbarPosition.Name = "barToolbarPosition";
            this.barToolbarPosition.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            // 
            // btnUndo
            // 
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Text = "Undo";
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = "Copy";
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Text = "Paste";
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sep2
            // 
            this.sep2.Name = "sep2";
            // 
            // btnSelect
            // 
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Text = "Select";
            this.btnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnAddText
            // 
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Text = "Text";
            this.btnAddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnAddImage
            // 
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Text = "Image";
            this.btnAddImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Text = "Rotate";
            this.btnRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // mnuAlign
            // 
            this.mnuAlign.Name = "mnuAlign";
            this.mnuAlign.Text = "Align";
            this.mnuAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAlignLeft, this.mnuAlignCenter, this.mnuAlignRight, this.mnuAlignTop, this.mnuAlignMiddle, this.mnuAlignBottom, this.mnuAlignMiddleCenter });
            this.mnuAlign.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.alignMenu_DropDownItemClicked);
            // 
            // btnAddPrintArea
            // 
            this.btnAddPrintArea.Name = "btnAddPrintArea";
            this.btnAddPrintArea.Text = "Print area";
            this.btnAddPrintArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddPrintArea.Click += new System.EventHandler(this.btnAddPrintArea_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            // 
            // editLayers
            // 
            this.editLayers.Name = "editLayers";
            this.editLayers.Text = "Layers";
            this.editLayers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editLayers.CheckOnClick = true;
            this.editLayers.Click += new System.EventHandler(this.editLayers_Click);
            // 
            // btnMaterials
            // 
            this.btnMaterials.Name = "btnMaterials";
            this.btnMaterials.Text = "Material settings";
            this.btnMaterials.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMaterials.Click += new System.EventHandler(this.btnMaterials_Click);
            // 
            // btnDatabase
            // 
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Text = "Database";
            this.btnDatabase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDatabase.Click += new System.EventHandler(this.btnDatabase_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Text = "Preview";
            this.btnPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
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
            this.cbFontFamilies.Name = "cbFontFamilies";
            this.cbFontFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontFamilies.Size = new System.Drawing.Size(160, 23);
            this.cbFontFamilies.ComboBox.SelectionChangeCommitted += new System.EventHandler(this.cbFontFamilies_SelectionChangeCommitted);
            // 
            // cbFontSizes
            // 
            this.cbFontSizes.Name = "cbFontSizes";
            this.cbFontSizes.Items.AddRange(new object[] { "8", "10", "12", "14", "16", "18", "20", "24", "28", "36", "48", "72", "96" });
            this.cbFontSizes.Size = new System.Drawing.Size(50, 23);
            this.cbFontSizes.ComboBox.SelectionChangeCommitted += new System.EventHandler(this.cbFontSizes_SelectionChangeCommitted);
            this.cbFontSizes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbFontSizes_KeyDown);
            // 
            // btnBold
            // 
            this.btnBold.Name = "btnBold";
            this.btnBold.Text = "B";
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBold.CheckOnClick = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Text = "I";
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnItalic.CheckOnClick = true;
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Text = "U";
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUnderline.CheckOnClick = true;
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // sep4
            // 
            this.sep4.Name = "sep4";
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Text = "Left";
            this.btnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Text = "Center";
            this.btnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAlignCenter.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Text = "Right";
            this.btnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // lblXCoordinateName
            // 
            this.lblXCoordinateName.Name = "lblXCoordinateName";
            this.lblXCoordinateName.Text = "X:";
            // 
            // txtXCoordinate
            // 
            this.txtXCoordinate.Name = "txtXCoordinate";
            this.txtXCoordinate.Size = new System.Drawing.Size(50, 23);
            this.txtXCoordinate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblXUnit
            // 
            this.lblXUnit.Name = "lblXUnit";
            this.lblXUnit.Text = "mm";
            // 
            // lblYCoordinateName
            // 
            this.lblYCoordinateName.Name = "lblYCoordinateName";
            this.lblYCoordinateName.Text = "Y:";
            // 
            // txtYCoordinate
            // 
            this.txtYCoordinate.Name = "txtYCoordinate";
            this.txtYCoordinate.Size = new System.Drawing.Size(50, 23);
            this.txtYCoordinate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblYUnit
            // 
            this.lblYUnit.Name = "lblYUnit";
            this.lblYUnit.Text = "mm";
            // 
            // lblWidthName
            // 
            this.lblWidthName.Name = "lblWidthName";
            this.lblWidthName.Text = "W:";
            // 
            // txtWidth
            // 
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(50, 23);
            this.txtWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblWidthUnit
            // 
            this.lblWidthUnit.Name = "lblWidthUnit";
            this.lblWidthUnit.Text = "mm";
            // 
            // lblHeightName
            // 
            this.lblHeightName.Name = "lblHeightName";
            this.lblHeightName.Text = "H:";
            // 
            // txtHeight
            // 
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(50, 23);
            this.txtHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // lblHeightUnit
            // 
            this.lblHeightUnit.Name = "lblHeightUnit";
            this.lblHeightUnit.Text = "mm";
            // 
            // lblAngleName
            // 
            this.lblAngleName.Name = "lblAngleName";
            this.lblAngleName.Text = "Angle:";
            // 
            // txtAngle
            // 
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(50, 23);
            this.txtAngle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPosition_KeyDown);
            // 
            // sep5
            // 
            this.sep5.Name = "sep5";
            // 
            // lblMouseLocation
            // 
            this.lblMouseLocation.Name = "lblMouseLocation";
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
            this.mPnlDesign.TabStop = true;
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
        private System.Windows.Forms.ToolStripButton btnMaterials;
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
        internal System.Windows.Forms.ToolStripComboBox cbFontFamilies;
        internal System.Windows.Forms.ToolStripComboBox cbFontSizes;
        internal System.Windows.Forms.ToolStripButton btnBold;
        internal System.Windows.Forms.ToolStripButton btnItalic;
        internal System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.ToolStripSeparator sep4;
        internal System.Windows.Forms.ToolStripButton btnAlignLeft;
        internal System.Windows.Forms.ToolStripButton btnAlignCenter;
        internal System.Windows.Forms.ToolStripButton btnAlignRight;
        private System.Windows.Forms.ToolStripLabel lblXCoordinateName;
        internal System.Windows.Forms.ToolStripTextBox txtXCoordinate;
        internal System.Windows.Forms.ToolStripLabel lblXUnit;
        private System.Windows.Forms.ToolStripLabel lblYCoordinateName;
        internal System.Windows.Forms.ToolStripTextBox txtYCoordinate;
        internal System.Windows.Forms.ToolStripLabel lblYUnit;
        private System.Windows.Forms.ToolStripLabel lblWidthName;
        internal System.Windows.Forms.ToolStripTextBox txtWidth;
        internal System.Windows.Forms.ToolStripLabel lblWidthUnit;
        private System.Windows.Forms.ToolStripLabel lblHeightName;
        internal System.Windows.Forms.ToolStripTextBox txtHeight;
        internal System.Windows.Forms.ToolStripLabel lblHeightUnit;
        private System.Windows.Forms.ToolStripLabel lblAngleName;
        internal System.Windows.Forms.ToolStripTextBox txtAngle;
        private System.Windows.Forms.ToolStripSeparator sep5;
        internal System.Windows.Forms.ToolStripLabel lblMouseLocation;
        private System.Windows.Forms.ToolStrip toolStripMain;
        internal System.Windows.Forms.ToolStrip barToolbarTextFont;
        private System.Windows.Forms.ToolStrip barToolbarPosition;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlDesignArea;
        private System.Windows.Forms.HScrollBar hScrollDesign;
        private System.Windows.Forms.VScrollBar vScrollDesign;
        internal Veldetro.CustomUIControls.CustomTrackbar sliderZoom;
        internal DesignPanel mPnlDesign;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.StatusBarPanel statusPanel;
        private Formatic.UserInterface.UserInterface.Printing.StatusBarProgressPanel progressPanel;
    }
}
