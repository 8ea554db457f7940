/*
 * A settings panel that copies program-wide values, held as static members of ApplicationProfile,
 * into its check boxes, radio buttons and number boxes when it is built. Clicking Save writes them
 * back and persists them through ApplicationProfile.save. showSettings and btnSave_Click mirror
 * each other field for field, so a new setting needs a line in both.
 */
using System;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The options a user sets for the program and the printer, kept by ApplicationProfile.save.
    /// </summary>
    public partial class SettingsUI : UserControl
    {
        public SettingsUI()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it fills exist only once that
            // call has created them.
            this.showSettings();
        }

        private void showSettings()
        {
            this.rbInch.Checked = (ApplicationProfile.mUnits == ApplicationProfile.Unit.inch);
            // Any unit other than inch is shown as millimetres, so exactly one radio button is
            // checked.
            this.rbMM.Checked = !this.rbInch.Checked;
            this.chkRuler.Checked = ApplicationProfile.mRuler;
            this.chkGrid.Checked = ApplicationProfile.mGridDraw;
            this.chkSnapping.Checked = ApplicationProfile.mSnapping;
            this.chkAutoHideLayerWindow.Checked = ApplicationProfile.AutoHideLayerWindow;
            this.chkMaterialTexture.Checked = ApplicationProfile.variableFoilFlag;
            this.chkPreHeat.Checked = ApplicationProfile.PreHeat;
            this.chkUseRValue.Checked = ApplicationProfile.useRValue;
            this.chkEdgeSensor.Checked = ApplicationProfile.mEdgeSensorEnabled;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum..Maximum, so those ranges must cover every value that may have
            // been saved.
            this.numMaxObjectLength.Value = ApplicationProfile.mMaxObjectLength;
            this.numMaxGapLength.Value = ApplicationProfile.mMaxGapLength;
            this.numEdgeThreshold.Value = ApplicationProfile.mEdgeThreshold;
            this.chkPartialLift.Checked = ApplicationProfile.mPartialLiftEnabled;
            this.numLiftHeadLength.Value = ApplicationProfile.mLiftHeadLength;
            this.lblStatusLine.Text = "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ApplicationProfile.mUnits = this.rbInch.Checked ? ApplicationProfile.Unit.inch : MEASUREMENT_UNIT.MM;
            ApplicationProfile.mRuler = this.chkRuler.Checked;
            ApplicationProfile.mGridDraw = this.chkGrid.Checked;
            ApplicationProfile.mSnapping = this.chkSnapping.Checked;
            ApplicationProfile.AutoHideLayerWindow = this.chkAutoHideLayerWindow.Checked;
            ApplicationProfile.variableFoilFlag = this.chkMaterialTexture.Checked;
            ApplicationProfile.PreHeat = this.chkPreHeat.Checked;
            ApplicationProfile.useRValue = this.chkUseRValue.Checked;
            ApplicationProfile.mEdgeSensorEnabled = this.chkEdgeSensor.Checked;
            // Converting decimal to int truncates toward zero, so a control with decimal places
            // set to 12.7 would store 12.
            ApplicationProfile.mMaxObjectLength = (int)this.numMaxObjectLength.Value;
            ApplicationProfile.mMaxGapLength = (int)this.numMaxGapLength.Value;
            ApplicationProfile.mEdgeThreshold = (int)this.numEdgeThreshold.Value;
            ApplicationProfile.mPartialLiftEnabled = this.chkPartialLift.Checked;
            ApplicationProfile.mLiftHeadLength = (int)this.numLiftHeadLength.Value;
            // Called only after every field is assigned, so save sees the complete set of new
            // values.
            ApplicationProfile.save();
            this.lblStatusLine.Text = "Settings saved";
        }

        /// <summary>
        /// The print settings of each cover material for each foil.
        /// </summary>
        private void btnMaterials_Click(object sender, EventArgs e)
        {
            using (CustomizeMaterialPrintingParameters frm = new CustomizeMaterialPrintingParameters())
            {
                // ShowDialog blocks until the dialog closes, and the using block then disposes it.
                frm.ShowDialog(this);
            }
        }
    }
}
