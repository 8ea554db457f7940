/*
 * Shows the names from Template.GetUserTemplateNames in a list box and acts on the selected one.
 * Edit hands it to the ToolsUI, Copy and Delete go through Template and then reload the list, and
 * New asks the ToolsUI to start a template and show its type selection. fillTemplates is the only
 * code here that reloads the list or sets the buttons. It enables Edit, Copy and Delete only when
 * it leaves a name selected, which is what lets their handlers read SelectedItem.
 */
using System;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Lists the user's own templates to edit, copy or delete, and starts a new one.
    /// </summary>
    public partial class ManageTemplatesUI : UserControl
    {
        private StartUpScreen mMainForm;
        private ToolsUI mToolsUI;

        public ManageTemplatesUI(StartUpScreen tmpMainForm, ToolsUI tmpToolsUI)
        {
            this.mMainForm = tmpMainForm;
            this.mToolsUI = tmpToolsUI;
            InitializeComponent();
            // Must come after InitializeComponent, which creates the list box and buttons; null
            // selects the first name.
            this.fillTemplates(null);
        }

        /// <summary>
        /// Reads the names again and selects the one given, or the first.
        /// </summary>
        private void fillTemplates(string selectName)
        {
            this.lstTemplates.Items.Clear();
            this.lstTemplates.Items.AddRange(Template.GetUserTemplateNames(true));
            // FindStringExact gives -1 when nothing matches. With no names at all, index stays -1,
            // which clears the selection and disables the three buttons.
            int index = (selectName == null) ? -1 : this.lstTemplates.FindStringExact(selectName);
            if (index < 0 && this.lstTemplates.Items.Count > 0)
            {
                index = 0;
            }
            this.lstTemplates.SelectedIndex = index;

            bool selected = (index >= 0);
            this.btnEdit.Enabled = selected;
            this.btnCopy.Enabled = selected;
            this.btnDelete.Enabled = selected;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.mToolsUI.editTemplate(this.lstTemplates.SelectedItem.ToString());
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            string name = this.lstTemplates.SelectedItem.ToString();
            Template.PasteTemplate(name);
            // Passes the source name, so the template that was copied from stays selected after
            // the reload.
            this.fillTemplates(name);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string name = this.lstTemplates.SelectedItem.ToString();
            DialogResult dr = MessageBox.Show("Do you want to delete '" + name + "' template?", "Delete template", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                Template.DeleteTemplateByName(name);
                this.fillTemplates(null);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.mToolsUI.CreateNewTemplateFromManageTemplate();
            this.mToolsUI.ShowSelectTypeCtrl();
        }
    }
}
