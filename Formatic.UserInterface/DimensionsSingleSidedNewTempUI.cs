using System;
using System.Globalization;
using System.Windows.Forms;
using BraleZa;
using Veldetro.MessageSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Second step of the new template wizard for a single-sided cover (2A): its length and
    /// width, in the unit chosen in the settings. DimensionsNewTempUI adds the back and spine of a
    /// book cover.
    /// </summary>
    public partial class DimensionsSingleSidedNewTempUI : UserControl
    {
        protected StartUpScreen mMainForm;
        protected ToolsUI mToolsUI;

        public DimensionsSingleSidedNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
        {
            this.mMainForm = tmpMainForm;
            this.mToolsUI = tmpToolsUI;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the sizes of the wizard data; a size not set yet shows the unit instead.
        /// </summary>
        internal virtual void refreshDataOnForm()
        {
            this.showValue(this.txtLength, this.mMainForm.navigatorObj.mTabData.mNewTempData.mLength);
            this.showValue(this.txtFrontWidth, this.mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth);
        }

        protected void showValue(TextBox box, float value)
        {
            box.Text = (value > 0) ? value.ToString() : TemplateUnitHelper.getUnit();
        }

        /// <summary>
        /// Reads one size as the window step does: digits with one comma or dot. An empty box, one
        /// that still shows the unit or one that holds anything else is refused.
        /// </summary>
        protected bool readValue(TextBox box, string name, out float value)
        {
            value = 0;
            if (box.Text == "" || box.Text == TemplateUnitHelper.getUnit())
            {
                return this.refuse(box, "Value not entered for [" + name + "]");
            }
            if (!float.TryParse(box.Text.Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
            {
                return this.refuse(box, "Enter only numerals");
            }
            return true;
        }

        /// <summary>
        /// Refuses a size outside the limits of TemplateUnitHelper, which are in the chosen unit.
        /// </summary>
        protected bool checkRange(TextBox box, string name, float value, float min, float max)
        {
            if (value < min || value > max)
            {
                return this.refuse(box, name + " must be from " + min.ToString("0.##") + " to " + max.ToString("0.##") + " " + TemplateUnitHelper.getUnit());
            }
            return true;
        }

        /// <summary>
        /// The object may be longer than getMaximumHeightAndWidth one way only: its length or its
        /// whole width must be within it.
        /// </summary>
        protected bool checkBothSides(TextBox box, float length, float width)
        {
            if (Math.Min(length, width) > TemplateUnitHelper.getMaximumHeightAndWidth())
            {
                return this.refuse(box, "Length or width must be at most " + TemplateUnitHelper.getMaximumHeightAndWidth().ToString("0.##") + " " + TemplateUnitHelper.getUnit());
            }
            return true;
        }

        private bool refuse(TextBox box, string message)
        {
            MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.Error, message);
            box.Text = "";
            box.Focus();
            return false;
        }

        /// <summary>
        /// Checks the sizes entered and stores them in the wizard data when all are right.
        /// </summary>
        internal virtual bool verifyValues()
        {
            float length, front;
            if (!this.readValue(this.txtLength, "Length", out length) || !this.readValue(this.txtFrontWidth, "Width", out front))
            {
                return false;
            }
            if (!this.checkRange(this.txtLength, "Length", length, TemplateUnitHelper.getMinimumHeight(), TemplateUnitHelper.getMaximumHeight()) ||
                !this.checkRange(this.txtFrontWidth, "Width", front, TemplateUnitHelper.getMinimumWidth(), TemplateUnitHelper.getMaximumWidth()) ||
                !this.checkBothSides(this.txtFrontWidth, length, front))
            {
                return false;
            }
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mLength = length;
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth = front;
            return true;
        }

        /// <summary>
        /// save calls when applciation exit
        /// </summary>
        internal bool saveValuesOnClosing()
        {
            this.verifyValues();
            return this.mMainForm.navigatorObj.mTabData.mNewTempData.SaveNewTemplate();
        }

        internal virtual void showNextStep()
        {
            this.mToolsUI.ShowConfirmCtrl();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!this.verifyValues())
                return;

            VeldetroLogger.Instance.AddMessageToLog(LogType.Info, "NewTemplate: Selected Dimensions");
            this.showNextStep();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.mToolsUI.ShowSelectTypeCtrl();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.mToolsUI.showManageTemplates();
        }

        /// <summary>
        /// The unit placeholder is cleared on focus so typed digits are not appended to it.
        /// </summary>
        protected void txtValue_Enter(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Text == TemplateUnitHelper.getUnit())
                box.Text = "";
        }
    }
}
