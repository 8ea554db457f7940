using System;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Asks for the service password before testing and calibration or the advanced material
    /// settings. The program knows no password, so every entry is refused: the dialog only closes
    /// with Cancel, and its callers stay locked.
    /// </summary>
    public partial class CalibrationPassword : Form
    {
        /// <summary>
        /// What the password unlocks.
        /// </summary>
        public enum ParentFunction { TESTINGANDCALIBRATION, ADVMATERIALSETTINGS }

        public CalibrationPassword()
        {
            InitializeComponent();
        }

        public void Initialize(ParentFunction function)
        {
            this.Text = (function == ParentFunction.TESTINGANDCALIBRATION) ? "Testing and Calibration" : "Advanced Material Settings";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.lblWrongPassword.Visible = true;
            this.txtPassword.Text = "";
            this.txtPassword.Focus();
        }
    }
}
