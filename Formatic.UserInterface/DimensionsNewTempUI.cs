namespace Formatic.UserInterface
{
    /// <summary>
    /// Second step of the new template wizard for a book cover (1A, 1B): its length and the widths
    /// of back, spine and front. ToolsUI sets the picture for the type.
    /// </summary>
    public partial class DimensionsNewTempUI : DimensionsSingleSidedNewTempUI
    {
        public DimensionsNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
            : base(tmpMainForm, tmpToolsUI)
        {
            InitializeComponent();
        }

        internal override void refreshDataOnForm()
        {
            base.refreshDataOnForm();
            this.showValue(this.txtBackWidth, this.mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth);
            this.showValue(this.txtSpineWidth, this.mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth);
        }

        /// <summary>
        /// Each part has its limits, and back, spine and front together may not be wider than
        /// the widest object.
        /// </summary>
        internal override bool verifyValues()
        {
            float length, back, spine, front;
            if (!this.readValue(this.txtLength, "Length", out length) || !this.readValue(this.txtBackWidth, "Back Width", out back) ||
                !this.readValue(this.txtSpineWidth, "Spine Width", out spine) || !this.readValue(this.txtFrontWidth, "Front Width", out front))
            {
                return false;
            }
            if (!this.checkRange(this.txtLength, "Length", length, TemplateUnitHelper.getMinimumHeight(), TemplateUnitHelper.getMaximumHeight()) ||
                !this.checkRange(this.txtBackWidth, "Back Width", back, TemplateUnitHelper.getMinimumWidth(), TemplateUnitHelper.getMaximumWidth()) ||
                !this.checkRange(this.txtSpineWidth, "Spine Width", spine, TemplateUnitHelper.getMinimumSpineWidth(), TemplateUnitHelper.getMaximumWidth()) ||
                !this.checkRange(this.txtFrontWidth, "Front Width", front, TemplateUnitHelper.getMinimumWidth(), TemplateUnitHelper.getMaximumWidth()) ||
                !this.checkRange(this.txtFrontWidth, "Total Width", back + spine + front, 0, TemplateUnitHelper.getMaximumWidth()) ||
                !this.checkBothSides(this.txtFrontWidth, length, back + spine + front))
            {
                return false;
            }
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mLength = length;
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth = back;
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth = spine;
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth = front;
            return true;
        }

        /// <summary>
        /// A cover with a window goes on to the window step.
        /// </summary>
        internal override void showNextStep()
        {
            if (this.mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1B)
            {
                this.mToolsUI.ShowWindowCtrl();
            }
            else
            {
                this.mToolsUI.ShowConfirmCtrl();
            }
        }
    }
}
