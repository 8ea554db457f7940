/*
 * Shows a chooser for a template and a placement orientation, stores both in the main form's job
 * profile, and reports how it closed through DialogResult. On load it fills the combo box with
 * user templates. The User and System buttons refill the list. Every change of selection pushes
 * the chosen template to the job profile and shows or hides the two orientation checkboxes.
 * Clicking a checkbox records the orientation and enables Design Print, which builds the print
 * area, checks it and opens the design screen. Cancel, Create New and Manage Templates close with
 * Cancel, No and Yes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alreza.UserInterface
{
    public partial class SelectionTemplateUI : Form
    {
        /// <summary>
        /// The job profile is reached through this form, and both the selection handler and Design
        /// Print write the template into it.
        /// </summary>
        StartUpScreen mMainForm;
        List<Template> mLstTemplates = new List<Template>();
        ORIENTATION mCurrentOrientation;
        /// <summary>
        /// Name to preselect on load, but only if it matches a list entry exactly.
        /// </summary>
        String mPassedTemplateName = "";
        public SelectionTemplateUI(StartUpScreen tmpMainForm, String templateName)
        {
            InitializeComponent();
            mMainForm = tmpMainForm;
            mPassedTemplateName = templateName;
        }

        /// <summary>
        /// Returns true for any recorded orientation other than OR_NONE; on load this decides
        /// whether Cancel is enabled.
        /// </summary>
        public Boolean isOrientationSelected()
        {
            if (mCurrentOrientation == ORIENTATION.OR_NONE)
            {
                return false;
            }

            return true;

        }
        private void SelectionTemplateUI_Load(object sender, EventArgs e)
        {
            // Selecting the first entry fires SelectedIndexChanged, so that template reaches the
            // job profile before the passed name is tried; if FindStringExact finds no match it
            // returns -1, which clears the selection.
            fillTemplates(1);
            btnUser.Checked = true;
            btnCancel.Enabled = isOrientationSelected();
            if (!String.IsNullOrEmpty(mPassedTemplateName))
            {
                cbTemplateList.SelectedIndex = cbTemplateList.FindStringExact(mPassedTemplateName, 0);
            }
        }

        /// <summary>
        /// Mode 0 lists all templates, while mode 1 and mode 2 call GetUserTemplateNames with true
        /// and false respectively.
        /// </summary>
        void fillTemplates(int mode)
        {
            String[] names = null;
            if (mode == 0)
            {
                names = Template.GetTemplateNames();
            }
            if (mode == 1)
            {
                names = Template.GetUserTemplateNames(true);
            }
            else if (mode == 2)
            {
                names = Template.GetUserTemplateNames(false);
            }

            cbTemplateList.Items.Clear();

            foreach (String s in names)
                cbTemplateList.Items.Add(s);

            // Selecting index 0 makes the selection handler reveal the checkboxes; an empty list
            // instead hides and unchecks both, so no orientation can be picked.
            if (cbTemplateList.Items.Count > 0)
                cbTemplateList.SelectedIndex = 0;
            else
            {

                chkHorizontal.Visible = false;
                chkVertical.Visible = false;
                chkHorizontal.Checked = false;
                chkVertical.Checked = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void cbTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after a clear or a failed name match, and then nothing is
            // updated.
            if (cbTemplateList.SelectedIndex != -1)
            {
                // For these two business-card templates only Portrait is offered; a Landscape
                // choice already made is undone, the orientation is reset and Design Print is
                // disabled.
                if (cbTemplateList.SelectedItem.ToString() == "8 Business cards on A4 portrait" || cbTemplateList.SelectedItem.ToString() == "8 Business Cards on LS portrait")
                {
                    chkVertical.Visible = false;
                    chkHorizontal.Visible = true;
                    if (chkVertical.Checked)
                    {
                        chkVertical.Checked = false;
                        chkVertical.BackColor = SystemColors.Control;
                        mCurrentOrientation = ORIENTATION.OR_NONE;
                        btnDesignPrint.Enabled = false;
                    }
                }
                else
                {
                    chkVertical.Visible = true;
                    chkHorizontal.Visible = true;
                }

                // The template is stored as soon as it is selected, so the program title shows it
                // even if the dialog is later cancelled.
                Template tmpTemplate = Template.GetTemplateFromName(cbTemplateList.Text);
                mMainForm.navigatorObj.mTabData.mJobProfile.setTemplate(tmpTemplate);

                mMainForm.RefreshProgramTitle();
                // Repaints panel1 so the frames drawn in panel1_Paint match the checkboxes now
                // visible.
                panel1.Refresh();
            }
        }



        private void btnDesignPrint_Click(object sender, EventArgs e)
        {
            Cover tmpPrintableObject;

            Template tmpTemplate = Template.GetTemplateFromName(cbTemplateList.Text);
            // Orientation and template must both be set before createAvailablePrintArea, which
            // produces the mApaObj read next.
            mMainForm.navigatorObj.mTabData.mJobProfile.setOrientation(mCurrentOrientation);
            mMainForm.navigatorObj.mTabData.mJobProfile.setTemplate(tmpTemplate);
            mMainForm.navigatorObj.mTabData.mJobProfile.createAvailablePrintArea();
            tmpPrintableObject = mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj;
            // The flag follows which list button is checked, not where the chosen name came from.
            if (btnUser.Checked)
            {
                tmpPrintableObject.userTemplate = true;
            }
            else
            {
                tmpPrintableObject.userTemplate = false;
            }
            if (tmpPrintableObject is DoubleSidedCover)
            {
                DoubleSidedCover mDoubleSidedCover = (DoubleSidedCover)tmpPrintableObject;
                // If back, front and spine all have no layers, nothing is printable; returning
                // here keeps the dialog open so another orientation can be tried.
                if (mDoubleSidedCover.mBack.mLayersList.Count == 0 && mDoubleSidedCover.mFront.mLayersList.Count == 0 && mDoubleSidedCover.mSpine.mLayersList.Count == 0)
                {

                    MessageBox.Show("The selected orientation makes no printarea available in the given template. Please try with a different orientation.", "Invalid orientation selected", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            mMainForm.navigatorObj.showDesignPrintUI();
            mMainForm.RefreshProgramTitle();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The checkboxes have AutoCheck off, so these handlers set Checked themselves; Landscape
        /// maps to OR_HORIZONTALSPINE, and Gray marks the selected box for the hover handlers.
        /// </summary>
        private void chkVertical_Click(object sender, EventArgs e)
        {
            mCurrentOrientation = ORIENTATION.OR_HORIZONTALSPINE;
            chkHorizontal.BackColor = SystemColors.Control;
            chkHorizontal.Checked = false;
            chkHorizontal.BackColor = SystemColors.Control;
            chkVertical.Checked = true;
            chkVertical.BackColor = Color.Gray;
            btnDesignPrint.Enabled = (chkHorizontal.Checked || chkVertical.Checked);
        }

        private void chkHorizontal_Click(object sender, EventArgs e)
        {
            // Portrait maps to OR_VERTICALSPINE; the other box is unchecked so only one
            // orientation is marked at a time.
            mCurrentOrientation = ORIENTATION.OR_VERTICALSPINE;
            chkVertical.BackColor = SystemColors.Control;
            chkVertical.Checked = false;
            chkVertical.BackColor = SystemColors.Control;
            chkHorizontal.Checked = true;
            chkHorizontal.BackColor = Color.Gray;
            btnDesignPrint.Enabled = (chkHorizontal.Checked || chkVertical.Checked);
        }

        private void chkHorizontal_MouseEnter(object sender, EventArgs e)
        {
            // Gray marks the selected box, so hover only lightens a box that is not selected and
            // leaves the selection colour intact.
            if (chkHorizontal.BackColor != Color.Gray)
            {
                chkHorizontal.BackColor = Color.LightGray;
            }
        }

        private void chkVertical_MouseEnter(object sender, EventArgs e)
        {
            if (chkVertical.BackColor != Color.Gray)
            {
                chkVertical.BackColor = Color.LightGray;
            }
        }

        private void chkVertical_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal colour after hover unless the box is the selected one.
            if (chkVertical.BackColor != Color.Gray)
            {
                chkVertical.BackColor = SystemColors.Control;
            }
        }

        private void chkHorizontal_MouseLeave(object sender, EventArgs e)
        {
            if (chkHorizontal.BackColor != Color.Gray)
            {
                chkHorizontal.BackColor = SystemColors.Control;
            }

        }

        /// <summary>
        /// Draws a gray frame one pixel outside each visible checkbox; a box at (21,19) with a 165
        /// by 110 client area gets a frame at (20,18) sized 166 by 111.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r;

            if (chkHorizontal.Visible == true)
            {
                r = new Rectangle(chkHorizontal.DisplayRectangle.X, chkHorizontal.DisplayRectangle.Y, chkHorizontal.DisplayRectangle.Width, chkHorizontal.DisplayRectangle.Height);
                r.Height = r.Height + 1;
                r.Width = r.Width + 1;
                r.X = chkHorizontal.Location.X - 1;
                r.Y = chkHorizontal.Location.Y - 1;
                e.Graphics.DrawRectangle(Pens.Gray, r);
            }

            if (chkVertical.Visible == true)
            {
                r = chkVertical.DisplayRectangle;
                r.Height = r.Height + 1;
                r.Width = r.Width + 1;
                r.X = chkVertical.Location.X - 1;
                r.Y = chkVertical.Location.Y - 1;
                e.Graphics.DrawRectangle(Pens.Gray, r);
            }
        }

        private void btUser_Click(object sender, EventArgs e)
        {
            // The checked state of btnUser set here later decides the userTemplate flag in Design
            // Print.
            this.fillTemplates(1);
            btnUser.Checked = true;
            btnSystemTemplate.Checked = false;
        }

        private void btnSystem_Click(object sender, EventArgs e)
        {
            this.fillTemplates(2);
            btnUser.Checked = false;
            btnSystemTemplate.Checked = true;
        }

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // No reports that the user asked to create a new template rather than pick one.
            DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }

        private void btnAlrezaWebsite_Clicked(object sender, EventArgs e)
        {
            // Opens the vendor website through Process.Start.
            System.Diagnostics.Process.Start("https://www.product-vendor.example/");
        }

        private void btnManageTemplate_Clicked(object sender, EventArgs e)
        {
            // Yes reports that the user asked to manage templates.
            DialogResult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }
    }
}
