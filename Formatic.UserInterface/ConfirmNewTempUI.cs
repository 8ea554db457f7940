namespace Formatic.UserInterface
{
    /// <summary>
    /// Last step of the new template wizard for a book cover (1A, 1B): the twin of the
    /// single-sided step, which also shows the widths of back and spine. ToolsUI sets the picture
    /// for the type.
    /// </summary>
    public partial class ConfirmNewTempUI : ConfirmSingleSidedNewTempUI
    {
        private StartUpScreen mMainForm;

        public ConfirmNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
            : base(tmpMainForm, tmpToolsUI)
        {
            this.mMainForm = tmpMainForm;
            InitializeComponent();
        }

        internal new void refreshDataOnForm()
        {
            base.refreshDataOnForm();
            NewTemplateData data = this.mMainForm.navigatorObj.mTabData.mNewTempData;
            this.lblBackWidth.Text = data.mBackWidth.ToString() + TemplateUnitHelper.getUnit();
            this.lblSpineWidth.Text = data.mSpineWidth.ToString() + TemplateUnitHelper.getUnit();
        }
    }
}
