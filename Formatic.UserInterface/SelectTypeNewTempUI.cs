using System;
using System.Windows.Forms;
using BraleZa;

namespace Formatic.UserInterface
{
    /// <summary>
    /// First step of the new template wizard: the type of the template, 1A (book cover), 1B (book
    /// cover with a window) or 2A (single-sided cover).
    /// </summary>
    public partial class SelectTypeNewTempUI : UserControl
    {
        private StartUpScreen mMainForm;
        private ToolsUI mToolsUI;

        public SelectTypeNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
        {
            this.mMainForm = tmpMainForm;
            this.mToolsUI = tmpToolsUI;
            InitializeComponent();
        }

        /// <summary>
        /// Checks the box of the type in the wizard data; a template with no type yet gets 1A.
        /// </summary>
        internal void refreshDataOnForm()
        {
            TEMPLATE_TYPE type = this.mMainForm.navigatorObj.mTabData.mNewTempData.mType;
            this.chkType1a.Checked = (type != TEMPLATE_TYPE.type_1B && type != TEMPLATE_TYPE.type_2A);
            this.chkType1b.Checked = (type == TEMPLATE_TYPE.type_1B);
            this.chkType2a.Checked = (type == TEMPLATE_TYPE.type_2A);
        }

        /// <summary>
        /// Stores the checked type in the wizard data.
        /// </summary>
        private void storeType()
        {
            if (this.chkType1b.Checked)
            {
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mType = TEMPLATE_TYPE.type_1B;
            }
            else if (this.chkType2a.Checked)
            {
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mType = TEMPLATE_TYPE.type_2A;
            }
            else
            {
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mType = TEMPLATE_TYPE.type_1A;
            }
        }

        /// <summary>
        /// save calls when applciation exit
        /// </summary>
        internal bool saveValuesOnClosing()
        {
            this.storeType();
            return this.mMainForm.navigatorObj.mTabData.mNewTempData.SaveNewTemplate();
        }

        /// <summary>
        /// The three boxes act as one choice: the box clicked is the only one checked.
        /// </summary>
        private void chkType_Click(object sender, EventArgs e)
        {
            this.chkType1a.Checked = (sender == this.chkType1a);
            this.chkType1b.Checked = (sender == this.chkType1b);
            this.chkType2a.Checked = (sender == this.chkType2a);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.storeType();
            VeldetroLogger.Instance.AddMessageToLog(LogType.Info, "NewTemplate: Selected type " + this.mMainForm.navigatorObj.mTabData.mNewTempData.mType);
            this.mToolsUI.ShowDimensionsCtrl();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.mToolsUI.showManageTemplates();
        }
    }
}
