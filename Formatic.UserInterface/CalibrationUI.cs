/*
 * A calibration page for the printer, where each button sends one command built from its numeric
 * fields. Every handler first calls takePrinter. takePrinter waits until a running print has
 * handed control over, waits for the printer to come online unless in dummy mode, and selects the
 * printer. The handler then sends its command and finishes with showResult, which clears
 * ApplicationProfile.isControlFromPrintGiven and writes the outcome to the status line.
 */
using System;
using System.Windows.Forms;
using Veldetro.PrintingComponent;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Testing and calibration of the printer: torque offset and position calibration, the
    /// calibration torque, the motors' step sizes, the torque offset and feeding the foil.
    /// </summary>
    public partial class CalibrationUI : UserControl
    {
        private StartUpScreen mMainForm;

        public CalibrationUI(StartUpScreen tmpMainForm)
        {
            this.mMainForm = tmpMainForm;
            InitializeComponent();
            // The status line stays empty until a handler reports through showResult.
            this.lblStatusLine.Text = "";
        }

        /// <summary>
        /// Takes the printer over from a print in progress, as the service menu does, and selects
        /// it. False when no printer comes online.
        /// </summary>
        private bool takePrinter()
        {
            if (ApplicationProfile.mPrintingInProgress)
            {
                // Each pass sets the request flag again and processes pending window messages. The
                // wait ends only once isControlFromPrintGiven becomes true, so it never ends if
                // nothing sets that flag.
                while (!ApplicationProfile.isControlFromPrintGiven)
                {
                    ApplicationProfile.isControlFromPrintRequested = true;
                    Application.DoEvents();
                }
            }

            // Dummy mode skips the online wait. On failure the handover flag is cleared so the
            // print can resume, and the caller returns without sending any command.
            if (!ApplicationProfile.mDummyMode && !Printer.Instance.LoopUntilOnline())
            {
                ApplicationProfile.isControlFromPrintGiven = false;
                return false;
            }
            Printer.Instance.cmdSelect(true);
            return true;
        }

        /// <summary>
        /// Gives the printer back to the print and shows the outcome.
        /// </summary>
        private void showResult(bool success, string done)
        {
            // Clearing the flag returns control to the print, whatever the command's outcome.
            ApplicationProfile.isControlFromPrintGiven = false;
            // For example, success false with "Step sizes set" shows "The printer refused: Step
            // sizes set".
            this.lblStatusLine.Text = success ? done : "The printer refused: " + done;
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            // The result of cmdCalibrate is not read, so the outcome is always reported as
            // success.
            Printer.Instance.cmdCalibrate();
            this.showResult(true, "Torque offset calibrated");
        }

        private void btnCalibrationData_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            // Casting a decimal to an integral type drops the fraction and throws
            // OverflowException when the value is out of range, e.g. a negative value cast to
            // ushort.
            bool success = Printer.Instance.cmdCalibrationData((ushort)this.numExpectedX.Value, (ushort)this.numExpectedY.Value,
                (ushort)this.numActualX.Value, (ushort)this.numActualY.Value);
            this.showResult(success, "Position calibration sent");
        }

        private void btnReadTorque_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            bool success = Printer.Instance.cmdReadCalibrationTorque((byte)this.numZTorque.Value);
            this.showResult(success, "Calibration torque read");
        }

        private void btnCalculateTorque_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            bool success = Printer.Instance.cmdCalculateCalibrationTorque((byte)this.numX1.Value, (byte)this.numY1.Value,
                (byte)this.numX2.Value, (byte)this.numY2.Value);
            this.showResult(success, "Calibration torque calculated");
        }

        private void btnGetStepSizes_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            StepSizes stepSizes = Printer.Instance.cmdGetStepSize();
            // Setting Value outside the control's Minimum and Maximum throws
            // ArgumentOutOfRangeException, which stops before showResult clears the flag.
            this.numStepX.Value = stepSizes.xStepSize;
            this.numStepY.Value = stepSizes.yStepSize;
            this.numStepZ.Value = stepSizes.zStepSize;
            this.showResult(true, "Step sizes read");
        }

        /// <summary>
        /// Motors 0, 1 and 2 move the head along X, Y and Z.
        /// </summary>
        private void btnSetStepSizes_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            // Because && short-circuits, a refusal for motor 0 skips motors 1 and 2.
            bool success = Printer.Instance.cmdSetStepSize(0, (ushort)this.numStepX.Value) &&
                Printer.Instance.cmdSetStepSize(1, (ushort)this.numStepY.Value) &&
                Printer.Instance.cmdSetStepSize(2, (ushort)this.numStepZ.Value);
            this.showResult(success, "Step sizes set");
        }

        private void btnSetTorqueOffset_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            // A short lets the offset be negative.
            bool success = Printer.Instance.cmdSetTorqueOffset((short)this.numTorqueOffset.Value);
            this.showResult(success, "Torque offset set");
        }

        private void btnFeedFoil_Click(object sender, EventArgs e)
        {
            if (!this.takePrinter())
                return;
            // The feed result is not read, so "Foil fed" is always shown.
            Printer.Instance.cmdFeedFoil((short)this.numFeed.Value);
            this.showResult(true, "Foil fed");
        }
    }
}
