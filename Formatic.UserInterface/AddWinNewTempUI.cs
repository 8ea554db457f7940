/*
 * Collects one window's height, width and two offsets for a new template, checks them against the
 * template's length and total width, and stores them as the template's only window. The
 * constructor builds the layout and puts the unit text in each text box as a placeholder. It then
 * calls refreshDataOnForm, which shows the stored length and widths, reloads any window already
 * stored, and fills the text box and name arrays that verifyValues walks. The X offset box shows
 * total width minus window width minus stored X, and verifyValues converts back the same way. Next
 * validates before moving on, while Back and Cancel switch controls without validating.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Veldetro.MessageSystem;
using BraleZa;

namespace Formatic.UserInterface
{
    /// <summary>
    /// This user control will appear only when New Template is clicked. This shows 
    /// fields to enter window dimensions in new template. 
    /// </summary>
    public class AddWinNewTempUI : UserControl
    {
        /// <summary>
        /// Main form
        /// </summary>
        StartUpScreen mMainForm;
        /// <summary>
        /// Tool user control
        /// </summary>
        ToolsUI mToolsUI;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlRounded;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnNext;
        private Button btnBack;
        private Panel pnlImage;
        /// <summary>
        /// The four window text boxes are listed in mLstText in tab order: height, width, Y offset,
        /// X offset.
        /// </summary>
        private TextBox txtWinXOff;
        private TextBox txtWinYOff;
        private TextBox txtWinWidth;
        private Label lblFrontWidth;
        private Label lblBackWidth;
        private Label lblLength;
        private Label lblSpineWidth;
        internal TextBox txtWinHeight;
        /// <summary>
        /// text box array
        /// </summary>
        TextBox[] mLstText = new TextBox[4];
        /// <summary>
        /// name array
        /// </summary>
        string[] mLstNames = new string[4];
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="tmpMainForm">main form object</param>
        /// <param name="tmpToolsUI">tools user control object</param>
        internal AddWinNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
        {
            // Both references are stored before refreshDataOnForm runs, because it reads the
            // template data through mMainForm.
            this.mMainForm = tmpMainForm;
            this.mToolsUI = tmpToolsUI;
            this.InitializeComponent();
            // This order matters: the placeholders are set first, so any stored window values
            // written by refreshDataOnForm replace them.
            this.initializeWindowControls();
            this.refreshDataOnForm();
        }

        /// <summary>
        /// To refresh data in window dimensions from previous states 
        /// </summary>
        internal void refreshDataOnForm()
        {
            // Each label shows a stored template dimension with the unit text appended, so the
            // user can see the limits the window must fit inside.
            lblLength.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mLength + TemplateUnitHelper.getUnit();
            lblBackWidth.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth + TemplateUnitHelper.getUnit();
            lblSpineWidth.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth + TemplateUnitHelper.getUnit();
            lblFrontWidth.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth + TemplateUnitHelper.getUnit();
            // Only the first stored window is reloaded. With no windows stored, the boxes keep
            // their unit placeholders.
            if (mMainForm.navigatorObj.mTabData.mNewTempData.mWindows != null && mMainForm.navigatorObj.mTabData.mNewTempData.mWindows.Count != 0)
            {
                this.txtWinHeight.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mWindows[0].mWindow.Height.ToString();
                this.txtWinWidth.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mWindows[0].mWindow.Width.ToString();
                // The total width is back plus spine plus front, the same sum verifyValues uses
                // for its width limits.
                float lTotWith = mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth + mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth + mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth;
                float lWidth = mMainForm.navigatorObj.mTabData.mNewTempData.mWindows[0].mWindow.Width;
                // Turns the stored X into the offset shown to the user. For example, with a total
                // of 210, a width of 50 and a stored X of 120, the box shows 40.
                this.txtWinXOff.Text = (lTotWith - lWidth - mMainForm.navigatorObj.mTabData.mNewTempData.mWindows[0].mWindow.X).ToString();
                this.txtWinYOff.Text = mMainForm.navigatorObj.mTabData.mNewTempData.mWindows[0].mWindow.Y.ToString();
            }
            this.Refresh();
            // The text box array and name array share indexes, so the validation loops can name
            // the field that failed. Both are filled on every refresh.
            this.mLstText[0] = this.txtWinHeight;
            this.mLstText[1] = this.txtWinWidth;
            this.mLstText[2] = this.txtWinYOff;
            this.mLstText[3] = this.txtWinXOff;

            this.mLstNames[0] = "Window Height";
            this.mLstNames[1] = "Window Width";
            this.mLstNames[2] = "Window Y Offset";
            this.mLstNames[3] = "Window X Offset";
        }

        /// <summary>
        /// To put unit in TextBoxes for Window dimensions
        /// </summary>
        private void initializeWindowControls()
        {
            // Unit-only text acts as an empty placeholder: verifyValues treats it as no value, and
            // the Enter handlers clear it when the box gets focus.
            this.txtWinHeight.Text = TemplateUnitHelper.getUnit();
            this.txtWinWidth.Text = TemplateUnitHelper.getUnit();
            this.txtWinYOff.Text = TemplateUnitHelper.getUnit();
            this.txtWinXOff.Text = TemplateUnitHelper.getUnit();

        }

        /// <summary>
        ///  function to check valid input in TextBox
        /// </summary>
        /// <param name="str">value to be checked</param>
        /// <returns>true/false</returns>
        private bool isNumberAndDecimalOnly(string str)
        {
            // Counts decimal separators. Either ',' or '.' counts, and a second separator fails
            // the check. Any other non-digit, such as a minus sign or a space, fails at once.
            int tCntDot = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (!char.IsNumber(str[i]))
                {
                    if (str[i] == ',' || str[i] == '.')
                    {
                        tCntDot++;
                        if (tCntDot > 1)
                            return false;
                    }
                    else
                        return false;
                }
            }
            // An empty string also returns true. verifyValues rejects empty fields in its first
            // loop, before this check runs. A lone separator with no digits is rejected.
            return str.Length == 0 || tCntDot < str.Length;
        }

        /// <summary>
        /// verify values entered in TextBoxes
        /// </summary>
        /// <returns>true/false</returns>
        private bool verifyValues()
        {
            float X, Y, W, H, TotWidth;
            for (int i = 0; i < mLstText.Length; i++)
            {
                // Runs over every field before any number check, so a missing value is reported
                // ahead of a malformed one. The box is cleared and focused so the user can type
                // straight in.
                if (mLstText[i].Text == "" || mLstText[i].Text == TemplateUnitHelper.getUnit())
                {
                    MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Value not entered for [" + mLstNames[i] + "]");
                    mLstText[i].Text = "";
                    mLstText[i].Focus();
                    return false;
                }
            }
            // A minus sign fails here, so negative values are reported as "Enter only numerals"
            // instead of by the range checks below.
            for (int i = 0; i < mLstText.Length; i++)
            {
                if (!isNumberAndDecimalOnly(mLstText[i].Text))
                {
                    MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Enter only numerals");
                    mLstText[i].Focus();
                    mLstText[i].Text = "";
                    return false;
                }
            }

  
            // A comma is replaced with a dot and the text is parsed with the invariant culture, so
            // "12,5" and "12.5" both give 12.5 whatever the system locale is.
            H = float.Parse(txtWinHeight.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            W = float.Parse(txtWinWidth.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            TotWidth = (mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth + mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth + mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth);
            // Turns the displayed offset back into the stored X, the reverse of refreshDataOnForm.
            // With a total of 210, a width of 50 and an entered offset of 40, X becomes 120.
            X = TotWidth - W - float.Parse(txtWinXOff.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            Y = float.Parse(txtWinYOff.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            NewTemplateData lTmpData = mMainForm.navigatorObj.mTabData.mNewTempData;
            // The checks run in a fixed order, and the first failure clears only the field it
            // points at, then stops.
            if (H > lTmpData.mLength)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window can not be larger than object");
                this.txtWinHeight.Text = "";
                this.txtWinHeight.Focus();
                return false;
            }
            if (H <= 0)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window height must be positive non-zero value");
                this.txtWinHeight.Text = "";
                this.txtWinHeight.Focus();
                return false;
            }
            if (W <= 0)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window width must be positive non-zero value");
                this.txtWinWidth.Text = "";
                this.txtWinWidth.Focus();
                return false;
            }
            if (W > (lTmpData.mFrontWidth + lTmpData.mSpineWidth + lTmpData.mBackWidth))
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window can not be wider than object");
                this.txtWinWidth.Text = "";
                this.txtWinWidth.Focus();
                return false;
            }
            // A Y offset of zero is rejected, so the window cannot touch that edge of the object.
            if (Y <= 0)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window Y Offset must be positive non-zero value");
                this.txtWinYOff.Text = "";
                this.txtWinYOff.Focus();
                return false;
            }
            // If the window runs past the length, the Y offset box is cleared, not the height box.
            if ((Y + H) > lTmpData.mLength)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window can not be placed outside object");
                this.txtWinYOff.Text = "";
                this.txtWinYOff.Focus();
                return false;
            }
            // X is at or below zero when the entered offset is at least the total width minus the
            // window width. With a total of 210 and a width of 50, an offset of 160 gives X = 0
            // and is rejected.
            if (X <= 0)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window X Offset must be positive non-zero value");
                this.txtWinXOff.Text = "";
                this.txtWinXOff.Focus();
                return false;
            }
            if ((X + W) > (lTmpData.mFrontWidth + lTmpData.mSpineWidth + lTmpData.mBackWidth))
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, "Window can not be placed outside object");
                this.txtWinXOff.Text = "";
                this.txtWinXOff.Focus();
                return false;
            }

            // Only reached when every check passes, so the template data changes only on
            // successful validation.
            CoverNewWindowData lCoverWindow = new CoverNewWindowData();

            lCoverWindow.mWindow.X = X;
            lCoverWindow.mWindow.Y = Y;
            lCoverWindow.mWindow.Height = H;
            lCoverWindow.mWindow.Width = W;
            // The list is cleared first, so the template ends up with exactly one window, whatever
            // it held before.
            mMainForm.navigatorObj.mTabData.mNewTempData.mWindows.Clear();

            mMainForm.navigatorObj.mTabData.mNewTempData.mWindows.Add(lCoverWindow);
            return true;
        }

        /// <summary>
        /// save calls when applciation exit
        /// </summary>
        /// <returns>boolean value true/false</returns>
        internal bool saveValuesOnClosing()
        {
            // Validation runs first so valid entries are written into the template's window list.
            // Its result is not checked, and the save runs either way.
            this.verifyValues();
            return mMainForm.navigatorObj.mTabData.mNewTempData.SaveNewTemplate();
        }

      
        private void btnNext_Click(object sender, EventArgs e)
        {
            // On failure, verifyValues has already shown the message and focused the bad field, so
            // this just stays on the step.
            if (!this.verifyValues())
                return;

            //For Logging.....

            VeldetroLogger _logger = VeldetroLogger.Instance;
            _logger.AddMessageToLog(LogType.Info, "NewTemplate: Selected Window Dimensions");

            // Moves to the confirm step only after the window has been stored in the template
            // data.
            this.mToolsUI.ShowConfirmCtrl();
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Goes back without validating, so entries on this step are not written to the
            // template data.
            this.mToolsUI.ShowDimensionsCtrl();
        }

        private void txtWinYOff_Enter(object sender, EventArgs e)
        {
            // Clears the unit placeholder when the box gets focus. Typed values are left alone.
            if (this.txtWinYOff.Text == TemplateUnitHelper.getUnit())
                this.txtWinYOff.Text = "";
        }

        private void txtWinHeight_Enter(object sender, EventArgs e)
        {
            if (this.txtWinHeight.Text == TemplateUnitHelper.getUnit())
                this.txtWinHeight.Text = "";
        }

        private void txtWinXOff_Enter(object sender, EventArgs e)
        {
            if (this.txtWinXOff.Text == TemplateUnitHelper.getUnit())
                this.txtWinXOff.Text = "";
        }

        private void txtWinWidth_Enter(object sender, EventArgs e)
        {
            if (this.txtWinWidth.Text == TemplateUnitHelper.getUnit())
                this.txtWinWidth.Text = "";
        }

        /// <summary>
        /// Leaves the wizard for template management without validating or saving this step's
        /// entries.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.mToolsUI.showManageTemplates();

        }

 

        private void lblLength_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The child controls are disposed
            // through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlRounded = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.pnlButtons = new Panel();
            this.btnCancel = new Button();
            this.btnNext = new Button();
            this.btnBack = new Button();
            this.pnlImage = new Panel();
            this.lblFrontWidth = new Label();
            this.lblSpineWidth = new Label();
            this.lblBackWidth = new Label();
            this.lblLength = new Label();
            this.txtWinHeight = new TextBox();
            this.txtWinXOff = new TextBox();
            this.txtWinYOff = new TextBox();
            this.txtWinWidth = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlRounded.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Controls.Add(this.pnlRounded, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new Size(900, 600);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pnlRounded
            // 
            this.pnlRounded.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlRounded.BackColor = Color.White;
            this.pnlRounded.Controls.Add(this.tableLayoutPanel2);
            this.pnlRounded.Dock = DockStyle.Fill;
            this.pnlRounded.Location = new Point(43, 43);
            this.pnlRounded.Name = "pnlRounded";
            this.pnlRounded.Size = new Size(814, 504);
            this.pnlRounded.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackgroundImageLayout = ImageLayout.None;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pnlButtons, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.pnlImage, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel2.Size = new Size(814, 504);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Location = new Point(530, 462);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(281, 39);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.TabStop = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new Point(193, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnNext.Location = new Point(94, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 22);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBack.Location = new Point(13, 8);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(75, 22);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // pnlImage
            // 
            this.pnlImage.BackgroundImage = Formatic.UserInterface.Properties.Resources.WindowNew1;
            this.pnlImage.BackgroundImageLayout = ImageLayout.None;
            this.pnlImage.Controls.Add(this.lblFrontWidth);
            this.pnlImage.Controls.Add(this.lblSpineWidth);
            this.pnlImage.Controls.Add(this.lblBackWidth);
            this.pnlImage.Controls.Add(this.lblLength);
            this.pnlImage.Controls.Add(this.txtWinHeight);
            this.pnlImage.Controls.Add(this.txtWinXOff);
            this.pnlImage.Controls.Add(this.txtWinYOff);
            this.pnlImage.Controls.Add(this.txtWinWidth);
            this.pnlImage.Dock = DockStyle.Fill;
            this.pnlImage.Location = new Point(3, 43);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new Size(808, 408);
            this.pnlImage.TabIndex = 0;
            // 
            // lblFrontWidth
            // 
            this.lblFrontWidth.AutoSize = true;
            this.lblFrontWidth.Location = new Point(432, 302);
            this.lblFrontWidth.Name = "lblFrontWidth";
            this.lblFrontWidth.Size = new Size(35, 13);
            this.lblFrontWidth.TabIndex = 0;
            this.lblFrontWidth.Text = "label1";
            // 
            // lblSpineWidth
            // 
            this.lblSpineWidth.AutoSize = true;
            this.lblSpineWidth.Location = new Point(323, 320);
            this.lblSpineWidth.Name = "lblSpineWidth";
            this.lblSpineWidth.Size = new Size(35, 13);
            this.lblSpineWidth.TabIndex = 6;
            this.lblSpineWidth.Text = "label1";
            // 
            // lblBackWidth
            // 
            this.lblBackWidth.AutoSize = true;
            this.lblBackWidth.Location = new Point(218, 302);
            this.lblBackWidth.Name = "lblBackWidth";
            this.lblBackWidth.Size = new Size(35, 13);
            this.lblBackWidth.TabIndex = 6;
            this.lblBackWidth.Text = "label1";
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new Point(95, 143);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new Size(35, 13);
            this.lblLength.TabIndex = 6;
            this.lblLength.Text = "label1";
            this.lblLength.Click += new EventHandler(this.lblLength_Click);
            // 
            // txtWinHeight
            // 
            this.txtWinHeight.Location = new Point(340, 76);
            this.txtWinHeight.Name = "txtWinHeight";
            this.txtWinHeight.Size = new Size(47, 20);
            this.txtWinHeight.TabIndex = 0;
            this.txtWinHeight.Text = "mm";
            this.txtWinHeight.TextAlign = HorizontalAlignment.Right;
            this.txtWinHeight.Enter += new EventHandler(this.txtWinHeight_Enter);
            // 
            // txtWinXOff
            // 
            this.txtWinXOff.Location = new Point(514, 67);
            this.txtWinXOff.Name = "txtWinXOff";
            this.txtWinXOff.Size = new Size(47, 20);
            this.txtWinXOff.TabIndex = 3;
            this.txtWinXOff.Text = "mm";
            this.txtWinXOff.TextAlign = HorizontalAlignment.Right;
            this.txtWinXOff.Enter += new EventHandler(this.txtWinXOff_Enter);
            // 
            // txtWinYOff
            // 
            this.txtWinYOff.Location = new Point(473, 19);
            this.txtWinYOff.Name = "txtWinYOff";
            this.txtWinYOff.Size = new Size(47, 20);
            this.txtWinYOff.TabIndex = 2;
            this.txtWinYOff.Text = "mm";
            this.txtWinYOff.TextAlign = HorizontalAlignment.Right;
            this.txtWinYOff.Enter += new EventHandler(this.txtWinYOff_Enter);
            // 
            // txtWinWidth
            // 
            this.txtWinWidth.Location = new Point(420, 119);
            this.txtWinWidth.Name = "txtWinWidth";
            this.txtWinWidth.Size = new Size(47, 20);
            this.txtWinWidth.TabIndex = 1;
            this.txtWinWidth.Text = "mm";
            this.txtWinWidth.TextAlign = HorizontalAlignment.Right;
            this.txtWinWidth.Enter += new EventHandler(this.txtWinWidth_Enter);
            // 
            // AddWinNewTempUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(246, 247, 247);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddWinNewTempUI";
            this.Size = new Size(900, 600);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlRounded.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlImage.ResumeLayout(false);
            this.pnlImage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
