/*
 * Lets the user pick a foil group and a material, loads that pair's printing settings from
 * VeldetroDataApi into the numeric inputs and checkbox, and writes them back on save. Every input
 * edit raises a shared handler that sets an unsaved flag and enables Save. Switching foil or
 * material while the flag is set asks whether to save, and uses the remembered previous indices to
 * name the pair being left. Load fills the materials for the first foil group, waits for a running
 * print to hand over control, and shows the advanced and calibration options depending on firmware
 * version and ApplicationProfile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veldetro.PrintingComponent;
using VeldetroDataLib1;


namespace Formatic.UserInterface
{
    public partial class CustomizeMaterialPrintingParameters : System.Windows.Forms.Form
    {
        /// <summary>
        /// Index of the material whose values are on screen, kept so the values can still be saved
        /// under that name after the list selection has moved.
        /// </summary>
        private int mCurrentMaterialIndex;
        /// <summary>
        /// Index of the foil group whose values are on screen, used the same way when the foil
        /// selection changes.
        /// </summary>
        private int mCurrentFoilIndex;
        /// <summary>
        /// Set by any input edit and cleared after loading or saving; it decides whether switching
        /// selection prompts to save.
        /// </summary>
        private bool mUnsavedChanges;

        public CustomizeMaterialPrintingParameters()
        {
            InitializeComponent();
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            // Skips the save when the selected foil group has no materials.
            if (lstMaterials.Items.Count > 0)
            {
                SaveSettings(lstMaterials.SelectedItem.ToString(), lstFoils.SelectedItem.ToString());
            }
            mUnsavedChanges = false;
            btnSaveSettings.Enabled = false;
        }

        private void SaveSettings(string argMaterialName, string argFoilName)
        {
            // Key names must match those read back in the two SelectedIndexChanged handlers. The
            // checkbox is stored as 1 or 0.
            Dictionary<string, int> dictNewSettings =
                new Dictionary<string, int>();           
            dictNewSettings.Clear();
            dictNewSettings.Add("Torque", (int)txtTorque.Value);
            dictNewSettings.Add("BurnTime", (int)txtBurnTime.Value);
            dictNewSettings.Add("PrintSpeed", (int)txtPrintSpeed.Value);
            dictNewSettings.Add("MotorSpeed", (int)txtMotorSpeed.Value);
            dictNewSettings.Add("TorqueSpine", (int)txtTorqueSpine.Value);
            dictNewSettings.Add("TempAlpha", (int)txtTempAlpha.Value);
            dictNewSettings.Add("TempCenter", (int)txtTempCenter.Value);
            dictNewSettings.Add("UsePrintheadCalibration", chkUsePrintheadCalibration.Checked ? 1 : 0);
            VeldetroDataApi.UpdateValues(argMaterialName, argFoilName, dictNewSettings);
        }

        private void lstMaterials_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUnsavedChanges)
            {
                DialogResult dr = MessageBox.Show("There are unsaved changes in the foil do you want to save them? Pressing no will discard the values.", "Unsaved Changes", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                { 
                    // Uses the stored index because SelectedIndex already points at the newly
                    // chosen material.
                    SaveSettings(lstMaterials.Items[mCurrentMaterialIndex].ToString(), lstFoils.SelectedItem.ToString());
                }
            }
            mCurrentMaterialIndex = lstMaterials.SelectedIndex;

            // When this runs from Load before any foil is selected, foil index 0 is selected here
            // so that a foil name exists for the settings lookup; this raises
            // lstFoils_SelectedIndexChanged, which refills the material list.
            if(lstFoils.SelectedItem==null && lstFoils.Items.Count>0)
            {
                lstFoils.SelectedIndex = 0;
            }
            // Covers a list that was refilled without a selection.
            if (lstMaterials.SelectedItem == null && lstMaterials.Items.Count> 0)
            {
                lstMaterials.SelectedIndex = 0;
            }
            if (lstMaterials.SelectedItem == null)
            {
                return;
            }
            
            // The dictionary indexer throws if any of the eight keys is missing.
            Dictionary<string, int> dictSettings = VeldetroDataApi.GetMaterialPrintingSettings(lstMaterials.SelectedItem.ToString(), lstFoils.SelectedItem.ToString());

            if (dictSettings != null && dictSettings.Count > 0)
            {
                // Assigning a Value outside the control's range throws; the ranges are Torque and
                // TorqueSpine 0–240, BurnTime 300–2500, PrintSpeed 5–25, MotorSpeed 10–90,
                // TempAlpha 0–1000, TempCenter 0–100.
                txtTorque.Value = dictSettings["Torque"];
                txtPrintSpeed.Value = dictSettings["PrintSpeed"];
                txtBurnTime.Value = dictSettings["BurnTime"];
                txtMotorSpeed.Value = dictSettings["MotorSpeed"];
                txtTorqueSpine.Value = dictSettings["TorqueSpine"];
                txtTempAlpha.Value =   dictSettings["TempAlpha"];
                txtTempCenter.Value =  dictSettings["TempCenter"];
                chkUsePrintheadCalibration.Checked = dictSettings["UsePrintheadCalibration"] == 1 ? true : false;
            }
            
            // The Value assignments above raise ValueChanged, which set the flag, so it is cleared
            // here to keep loaded values from counting as edits.
            mUnsavedChanges = false;
            btnSaveSettings.Enabled = false;
            txtMaterialName.Text = lstMaterials.SelectedItem.ToString();
        }

        private void  CustomizePrintingParameters_Load(object sender, EventArgs e)
        {
            lstMaterials.Items.Clear();

            // Fills materials for the first foil group before any foil is selected.
            lstMaterials.Items.AddRange(VeldetroDataApi.GetMaterialNames(lstFoils.Items[0].ToString()));
            if (lstMaterials.Items.Count > 0)
            {
                lstMaterials.SelectedIndex = 0;
                txtMaterialName.Text = lstMaterials.SelectedItem.ToString();
            }

            if (lstFoils.Items.Count > 0)
            {
                lstFoils.SelectedIndex = 0;
                txtFoilName.Text = lstFoils.Text;
            }

            // The temperature inputs stay hidden until the password dialog in btnAdvSettings_Click
            // is passed.
            lblTempAlpha.Visible = false;
            txtTempAlpha.Visible = false;
            lblTempCenter.Visible = false;
            txtTempCenter.Visible = false;

            // While a print runs, repeatedly sets the request flag and pumps messages until
            // isControlFromPrintGiven becomes true.
            if (ApplicationProfile.mPrintingInProgress)
            {
                while (!ApplicationProfile.isControlFromPrintGiven)
                {
                    ApplicationProfile.isControlFromPrintRequested = true;
                    Application.DoEvents();
                }
            }

            //Get the firmware version and then see if we should enable the advanced material setting options
            if (Printer.Instance.Connected)
            {
                Printer.Instance.cmdSelect(true);
                string value = Printer.Instance.cmdGetVersion();
                // Version text is split on dots: "2.21" gives major 2 and minor 21, so the button
                // shows; "2.20" or "3.0" hide it. A non-numeric part makes int.Parse throw.
                if (int.Parse(value.Split('.')[0]) == 2)
                {
                    if (int.Parse(value.Split('.')[1]) > 20)
                        btnAdvSettings.Visible = true;
                    else
                        btnAdvSettings.Visible = false;
                }
                else
                {
                    btnAdvSettings.Visible = false;
                }
            }
            else
                btnAdvSettings.Visible = false;
            
            // The calibration checkbox is shown only when ApplicationProfile.useRValue is set.
            if (ApplicationProfile.useRValue)
            {
                lblUsePrintheadCalibration.Visible = true;
                chkUsePrintheadCalibration.Visible = true;
            }
            else
            {
                lblUsePrintheadCalibration.Visible = false;
                chkUsePrintheadCalibration.Visible = false;
            }
            // Clears the flag that the wait loop above polls.
            ApplicationProfile.isControlFromPrintGiven = false;
        }

        /// <summary>
        /// Shared by the seven numeric inputs and the checkbox.
        /// </summary>
        private void printingsettings_ValueChanged(object sender, EventArgs e)
        {
            mUnsavedChanges = true;
            btnSaveSettings.Enabled = true;
        }

        private void btnAddNewMaterial_Click(object sender, EventArgs e)
        {
            AddNewMaterial anm = new AddNewMaterial(lstFoils.SelectedIndex);
            DialogResult dr = anm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // AddMaterial is called on OK; its result only decides whether the name is
                // appended below.
                bool aval = VeldetroDataApi.AddMaterial(anm.mName, anm.mFoilType);
                
                if(lstFoils.SelectedIndex != anm.mFoilTypeIndex)
                {
                    // Selecting another foil raises lstFoils_SelectedIndexChanged, which reloads
                    // that foil's materials from the data source instead of appending.
                    lstFoils.SelectedIndex = anm.mFoilTypeIndex;
                }
                else
                { 
                    if(aval)
                    {
                        lstMaterials.Items.Add(anm.mName);
                    }
                }
            }
        }

        private void lstFoils_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUnsavedChanges)
            {
                DialogResult dr = MessageBox.Show("There are unsaved changes in the foil do you want to save them? Pressing no will discard the values.", "Unsaved Changes", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    // Both stored indices are used because the foil selection has already moved to
                    // the new group.
                    SaveSettings(lstMaterials.Items[mCurrentMaterialIndex].ToString(), lstFoils.Items[mCurrentFoilIndex].ToString());
                }
                // Cleared whether the user saved or discarded.
                mUnsavedChanges = false;
            }
            mCurrentFoilIndex = lstFoils.SelectedIndex;

            lstMaterials.Items.Clear();

            lstMaterials.Items.AddRange(VeldetroDataApi.GetMaterialNames(lstFoils.SelectedItem.ToString()));
            if (lstMaterials.Items.Count > 0)
            {
                // Selecting index 0 raises lstMaterials_SelectedIndexChanged, which loads that
                // material's values.
                lstMaterials.SelectedIndex = 0;
            }

            // Null when the foil group has no materials, in which case the inputs keep their
            // previous values.
            Dictionary<string, int> dictSettings = lstMaterials.SelectedItem == null ? null : VeldetroDataApi.GetMaterialPrintingSettings(lstMaterials.SelectedItem.ToString(), lstFoils.SelectedItem.ToString());
            if (dictSettings != null && dictSettings.Count > 0)
            {
                txtTorque.Value = dictSettings["Torque"];
                txtPrintSpeed.Value = dictSettings["PrintSpeed"];
                txtBurnTime.Value = dictSettings["BurnTime"];
                txtMotorSpeed.Value = dictSettings["MotorSpeed"];
                txtTorqueSpine.Value =  dictSettings["TorqueSpine"];

                txtTempAlpha.Value = dictSettings["TempAlpha"];
                txtTempCenter.Value = dictSettings["TempCenter"];
                chkUsePrintheadCalibration.Checked = dictSettings["UsePrintheadCalibration"] == 1 ? true : false;
            }

            btnSaveSettings.Enabled = false;
            txtFoilName.Text = lstFoils.SelectedItem.ToString();

        }

        private void btnMaterial_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Do you want to delete '" + lstMaterials.SelectedItem + "' material?", "Delete material", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                // Convert.ToString turns a null selection into an empty string instead of
                // throwing.
                bool aval = VeldetroDataApi.DeleteMaterial(Convert.ToString(lstMaterials.SelectedItem), Convert.ToString(lstFoils.SelectedItem));
                if (aval)
                {
                    // The list entry is removed only when the data layer reports success.
                    lstMaterials.Items.Remove(lstMaterials.SelectedItem);
                }
            }
        }

        private void btnAdvSettings_Click(object sender, EventArgs e)
        {
            CalibrationPassword calPass = new CalibrationPassword();
            calPass.Initialize(CalibrationPassword.ParentFunction.ADVMATERIALSETTINGS);
            DialogResult result = calPass.ShowDialog();
            // Only Cancel stops here; any other dialog result reveals the temperature inputs and
            // hides the button.
            if (result == System.Windows.Forms.DialogResult.Cancel)
                return;

            btnAdvSettings.Visible = false;
            lblTempAlpha.Visible = true;
            txtTempAlpha.Visible = true;
            lblTempCenter.Visible = true;
            txtTempCenter.Visible = true;
        }
    }
}
