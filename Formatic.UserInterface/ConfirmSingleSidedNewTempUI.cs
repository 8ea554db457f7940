/*
 * Shows the last step of a new single-sided template: it reads and writes the shared
 * NewTemplateData held at mMainForm.navigatorObj.mTabData.mNewTempData. On load it displays the
 * length, front width, name and margin choice stored there. Save checks the name, writes the name
 * and margin back, and calls SaveNewTemplate. On success it resets the wizard forms, replaces the
 * shared data with a fresh instance, and can open the new design with its layer window. Back and
 * Cancel only navigate through mToolsUI.
 */
using System;
using System.Windows.Forms;
using BraleZa;
using Veldetro.MessageSystem;
using Formatic.UserInterface.UserInterface.Printing;

namespace Formatic.UserInterface
{
    public partial class ConfirmSingleSidedNewTempUI : UserControl
    {
        
        TextBox[] mLstText = new TextBox[6];
        private StartUpScreen mMainForm;
        private ToolsUI mToolsUI;
        public ConfirmSingleSidedNewTempUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
        {
            this.mMainForm = tmpMainForm;
            this.mToolsUI = tmpToolsUI;
            // InitializeComponent has to run first, because the combo boxes that the next two
            // lines index are created there.
            InitializeComponent();
            this.cbMaterial.SelectedIndex = 0;
            // Index 1 is "Standard (19mm)". refreshDataOnForm runs on Load and may replace this
            // choice.
            this.cbSoftness.SelectedIndex = 1;
        }

        /// <summary>        
        /// Pre : 
        /// Post : Redirects to getting type of single sided template
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Only type_1A and type_1B have a previous step. For any other type, Back does
            // nothing.
            if (this.mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1A)
            {
                this.mToolsUI.ShowDimensionsCtrl();
            }
            else if (this.mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1B)
            {
                this.mToolsUI.ShowWindowCtrl();
            }
        }

        /// <summary>        
        /// Pre : 
        /// Post : Redirects to showing the manage templates
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.mToolsUI.showManageTemplates();
        }

        private void Dimensions1NewTempUI_Load(object sender, EventArgs e)
        {
            refreshDataOnForm();
        }

        /// <summary>        
        /// Pre : 
        /// Post : starts the saving process of the new template
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO_MESSAGE, "NewTemplate: Confirmed new template");

            // Validate input
            if (this.txtName.Text == "")
            {
                // An empty name stops the save before any data changes. A name made only of spaces
                // passes this check.
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.VELDETRO_ERROR, "Please name template before saving");
                this.txtName.Focus();
                return;
            }

            // Turns the combo text back into SOFTNESS, the reverse of the switch in
            // refreshDataOnForm. Text that matches neither item leaves mSoftness unchanged.
            if (this.cbSoftness.Text == "Narrow (8mm)")
            {
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness = SOFTNESS.SOFT;
            }
            else if (this.cbSoftness.Text == "Standard (19mm)")
            {
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness = SOFTNESS.HARD;
            }
            this.mMainForm.navigatorObj.mTabData.mNewTempData.mName = txtName.Text;

            // If SaveNewTemplate returns false, nothing is reset and the control stays as it is.
            if (this.mMainForm.navigatorObj.mTabData.mNewTempData.SaveNewTemplate() == true)
            {
                // The name is captured here because mNewTempData is replaced a few lines below.
                string newLayerName = this.mMainForm.navigatorObj.mTabData.mNewTempData.mName;

                VeldetroMessageResult tmpResult = MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.SAVE_NEW_TEMPLATE);

                // The reset and the fresh NewTemplateData happen whatever the user answers in the
                // dialog. saveValuesOnClosing relies on that replacement to detect success.
                mToolsUI.ResetNewTemplateForms();

                // Create new tab data to capture new template data
                this.mMainForm.navigatorObj.mTabData.mNewTempData = new NewTemplateData();

                if (tmpResult == VeldetroMessageResult.OK)
                {
                    ApplicationProfile.showLayer = true;
                    this.mMainForm.showNewDesignPrint(newLayerName);

                    // Layer 0 is marked printable, visible and selected, and then the layer window
                    // is updated against the design panel.
                    if (this.mMainForm.navigatorObj != null && this.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj != null)
                    {
                        this.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj.GetLayersList()[0].Print = true;
                        this.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj.GetLayersList()[0].Visible = true;
                        this.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj.GetLayersList()[0].selected = true;

                        UserInterface.Printing.LayerWindow.getDefault().update(mMainForm, this.mMainForm.navigatorObj.mFrmDesign.mPnlDesign, this.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj);
                        UserInterface.Printing.LayerWindow.getDefault().Show();
                    }
                }

                // Runs after every successful save, whether or not the design was opened.
                this.mToolsUI.showManageTemplates();
            }
        }

        internal void refreshDataOnForm()
        {
            // Shows the number followed directly by the unit string, with no separator.
            this.lblLength.Text =
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mLength.ToString() + TemplateUnitHelper.getUnit();
            this.lblFrontWidth.Text =
                this.mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth.ToString() + TemplateUnitHelper.getUnit();

            this.txtName.Text = this.mMainForm.navigatorObj.mTabData.mNewTempData.mName;

            // With a DropDownList, setting Text selects the matching item. Any other SOFTNESS
            // value keeps the current selection.
            switch (this.mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness)
            {
                case SOFTNESS.HARD:
                    this.cbSoftness.Text = "Standard (19mm)";
                    break;

                case SOFTNESS.SOFT:
                    this.cbSoftness.Text = "Narrow (8mm)";
                    break;

                default:
                    break;
            }

            this.Refresh();
        }

        /// <summary>        
        /// Pre : 
        /// Post : saves the values that was locked in when closing the form
        /// </summary>
        internal bool saveValuesOnClosing()
        {
            // Keeps the current instance so a successful save can be seen: btnSave_Click replaces
            // the instance only when the save succeeds. An empty name shows the error message and
            // returns false.
            NewTemplateData tmpData = this.mMainForm.navigatorObj.mTabData.mNewTempData;
            this.btnSave_Click(null, null);
            // A successful save replaces mNewTempData with a new empty instance.
            return !object.ReferenceEquals(tmpData, this.mMainForm.navigatorObj.mTabData.mNewTempData);
        }
    }
}
