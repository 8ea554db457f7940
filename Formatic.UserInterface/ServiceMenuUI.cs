/*
 * Hosts two read-only grids, auto status and printer statistics, each filled by its own Refresh
 * button handler. Both handlers follow the same order: if a print is running, keep setting
 * ApplicationProfile.isControlFromPrintRequested and pumping messages until the printing thread
 * sets isControlFromPrintGiven. Then, unless in dummy mode, wait for the printer to come online,
 * select it, query it, rebuild the grid, and clear isControlFromPrintGiven so printing can
 * continue. The ApplicationProfile flags are the only state shared with the printing thread.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Veldetro.PrintingComponent;
using Veldetro.Utility.UnitConverter;
using System.Linq.Expressions;

namespace Formatic.UserInterface
{
    public partial class ServiceMenuUI : UserControl
    {
        public ServiceMenuUI()
        {
            // Builds the layout and wires both Refresh buttons, so the grids stay empty until a
            // button is clicked.
            InitializeComponent();
        }

        /// <summary>
        /// Queries status and the detailed error buffer, then rebuilds the left grid as fixed rows
        /// plus one extra row per set error flag.
        /// </summary>
        private void btnRefreshAutoStatus_Click(object sender, EventArgs e)
        {
            if (ApplicationProfile.mPrintingInProgress)
            {
                //Request control from the printing thread
                while (!ApplicationProfile.isControlFromPrintGiven)
                {

                    // The request flag is set again on every pass, and waiting ends only when the
                    // printing thread sets isControlFromPrintGiven.
                    ApplicationProfile.isControlFromPrintRequested = true;
                    // Pumping messages keeps the window painting while this handler waits on the
                    // UI thread.
                    Application.DoEvents();

                }
            }

            if (!ApplicationProfile.mDummyMode)
            {
                bool retValue = Printer.Instance.LoopUntilOnline();
                if (!(retValue))
                {
                    // Handing control back before returning lets the printing thread resume even
                    // though no status was read, and the grid keeps its previous contents.
                    ApplicationProfile.isControlFromPrintGiven = false;
                    return;
                }
            }

            // Both handlers select the printer before sending any request.
            Printer.Instance.cmdSelect(true);
            AutoResponse autoResponse = Printer.Instance.cmdRequestStatus();
            DetailedError localError =Printer.Instance.cmdGetErrorBuffer();

            // Control is released as soon as the three printer calls finish, so the grid is filled
            // while printing may already continue.
            ApplicationProfile.isControlFromPrintGiven = false;

            // Columns are cleared as well as rows, so repeated clicks rebuild the grid instead of
            // adding duplicate columns.
            dgAutoStatus.Rows.Clear();
            dgAutoStatus.Columns.Clear();

            dgAutoStatus.Columns.Add("Status", "Status");
            dgAutoStatus.Columns.Add("Value", "Value");

            dgAutoStatus.Rows.Add(new object[] { "Head Dot Status", ((autoResponse.AutoStatus1.DotStatusError) ? ("Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Foil Paper Status", ((autoResponse.AutoStatus1.PaperPresent) ? ("Present") : ("Absent")) });
            dgAutoStatus.Rows.Add(new object[] { "Temperature", ((autoResponse.AutoStatus1.TemperatureTooHot) ? ("Too Hot") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Head Error", ((autoResponse.AutoStatus1.HeadError) ? ("Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Online Status", ((autoResponse.AutoStatus1.Online) ? ("Online") : ("Offline")) });
            // Up is checked first, so it wins if both position bits are set; with neither set the
            // head is reported as In Between.
            dgAutoStatus.Rows.Add(new object[] { "Head Position", ((autoResponse.AutoStatus1.HeadPositionUp) ? ("Up") : ((autoResponse.AutoStatus1.HeadPositionDown) ? ("Down") : ("In Between"))) });
            dgAutoStatus.Rows.Add(new object[] { "Log Flash Status", ((autoResponse.AutoStatus1.LogFlashCorrupted) ? ("Corrupted") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Calibration", ((autoResponse.AutoStatus2.NoCalibrationData) ? ("Not Calibrated") : ("Calibrated")) });
            dgAutoStatus.Rows.Add(new object[] { "Statistics Flash", ((autoResponse.AutoStatus2.StatisticsFlashError) ? ("Corrupted") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Auto Response Timed Interval", ((autoResponse.AutoStatus2.AutoResponseTimedIntervalEnabled) ? ("Enabled") : ("Disabled")) });
            dgAutoStatus.Rows.Add(new object[] { "Command Error / Unknown Command", ((autoResponse.AutoStatus2.CommandError) ? ("Error / Unknown Command") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Illegal Print Command", ((autoResponse.AutoStatus2.IllegalPrintCommand) ? ("Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Foil Motor Error", ((autoResponse.AutoStatus2.FoilMotorError) ? ("Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Print Buffer", ((autoResponse.AutoStatus2.PrintBufferOverFlown) ? ("Overflown") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Torque Sensor Error", ((autoResponse.AutoStatus2.TorqueSensorError) ? ("Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Usb In Request Timeout", ((autoResponse.AutoStatus3.UsbInRequestTimeout) ? ("Timeout") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Slave Processor", ((autoResponse.AutoStatus3.SlaveProcessorUnresponsive) ? ("Unresponsive") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Foil Motor Enabled", ((autoResponse.AutoStatus3.FoilMotorEnabled) ? ("Enabled") : ("Disabled")) });
            dgAutoStatus.Rows.Add(new object[] { "Parameter Error", ((autoResponse.AutoStatus3.ParameterError) ? ("Flash Error") : ("No Error")) });
            dgAutoStatus.Rows.Add(new object[] { "Torque Sensor Calibration", ((autoResponse.AutoStatus3.TorqueSensorCalibrated) ? ("Calibrated") : ("Not calibrated")) });
            dgAutoStatus.Rows.Add(new object[] { "Lines in Buffer", (autoResponse.DotLinesInPrinterBuffer).ToString()});

            // A null buffer or one with no true entry adds no extra rows.
            if ((localError != null) && localError.getDictionary().ContainsValue(true))
            {
                // Categories come from the entry's position in the dictionary's enumeration order,
                // not its key: 0–14 motor move, 15 statistics, 16–17 head, 18 parameter, 19–32
                // printer, 33 Nxp, 34–51 command, 52 and above bootloader. For example, a true
                // entry at index 17 adds a Head error row whose value is the key with underscores
                // shown as spaces.
                for (var i = 0; i < localError.getDictionary().Count; i++)
                {
                    if (localError.getDictionary().ElementAt(i).Value)
                    {
                        if (i < 15)
                            dgAutoStatus.Rows.Add(new object[] { "Motor move error" , localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 16)
                            dgAutoStatus.Rows.Add(new object[] { "Statistics error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 18)
                            dgAutoStatus.Rows.Add(new object[] { "Head error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 19)
                            dgAutoStatus.Rows.Add(new object[] { "Parameter error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 33)
                            dgAutoStatus.Rows.Add(new object[] { "Printer error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 34)
                            dgAutoStatus.Rows.Add(new object[] { "Nxp error" , localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else if (i < 52)
                            dgAutoStatus.Rows.Add(new object[] { "Cmd error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                        else
                            dgAutoStatus.Rows.Add(new object[] { "Bootloader error", localError.getDictionary().ElementAt(i).Key.Replace('_', ' ') });
                    }
                }
            }
        }

        /// <summary>
        /// Queries lifetime statistics and, for some firmware versions, the current R-value, then
        /// rebuilds the right grid.
        /// </summary>
        private void btnRefreshPrinterStatistics_Click(object sender, EventArgs e)
        {
            if (ApplicationProfile.mPrintingInProgress)
            {
                //Request control from the printing thread
                while (!ApplicationProfile.isControlFromPrintGiven)
                {

                    ApplicationProfile.isControlFromPrintRequested = true;
                    Application.DoEvents();

                }
            }

            if (!ApplicationProfile.mDummyMode)
            {
                bool retValue =Printer.Instance.LoopUntilOnline();
                if (!(retValue))
                {
                    ApplicationProfile.isControlFromPrintGiven = false;
                    return;
                }
            }

            Printer.Instance.cmdSelect(true);
            // Unlike the status handler, control stays with this handler until after the firmware
            // and parameter requests below.
            Statistics statistics =Printer.Instance.cmdRequestPrinterStatistics();

            dgPrinterStatistics.Rows.Clear();
            dgPrinterStatistics.Columns.Clear();

            dgPrinterStatistics.Columns.Add("Statistic", "Statistic");
            dgPrinterStatistics.Columns.Add("Value", "Value");

            dgPrinterStatistics.Rows.Add(new object[] { "Flash Log Errors", statistics.FlashLogErrors.ToString()});
            dgPrinterStatistics.Rows.Add(new object[] { "Head Down Errors", statistics.HeadDownErrors.ToString()});
            // Length arrives in dots, is converted to millimetres and divided by 1000 to show
            // metres.
            dgPrinterStatistics.Rows.Add(new object[] { "Length Printed [m]", (UnitConverterAPI.DotsToMM(statistics.LengthPrinted)/1000).ToString()});
            dgPrinterStatistics.Rows.Add(new object[] { "Length Printed [inch]", (UnitConverterAPI.DotsToinches(statistics.LengthPrinted)).ToString() });
            dgPrinterStatistics.Rows.Add(new object[] { "Number of Power Ups", statistics.NumberOfPowerUps.ToString()});
            dgPrinterStatistics.Rows.Add(new object[] { "Online Hours" , statistics.OnlineHours.ToString()});
            dgPrinterStatistics.Rows.Add(new object[] { "Printing Sessions", statistics.PrintingSessions.ToString()});
            dgPrinterStatistics.Rows.Add(new object[] { "Printing Sessions Success", statistics.PrintingSessionsSuccess.ToString()});

            // The version is requested even in dummy mode but only parsed outside it.
            string rtFirmware =Printer.Instance.cmdGetVersion();
            if (!(ApplicationProfile.mDummyMode))
            {
                // The version string must have at least two dot-separated integer parts. The
                // R-value row is added only for major 3 with minor 15 or higher, or major 2 with
                // minor 35 or higher: 3.16 adds it, while 2.30 and 4.0 do not.
                if ((Convert.ToInt32(rtFirmware.Split('.')[0]) == 3 && Convert.ToInt32(rtFirmware.Split('.')[1]) >= 15) || (Convert.ToInt32(rtFirmware.Split('.')[0]) == 2 && Convert.ToInt32(rtFirmware.Split('.')[1]) >= 35))
                {
                    ushort currentRValue = Printer.Instance.cmdRequestParameter(RequestParameters.CurrentRValue);
                    dgPrinterStatistics.Rows.Add(new object[] { "Current R-Value", currentRValue.ToString() });
                }
            }

            // Releasing control last means the printing thread stays paused through every request
            // this handler makes.
            ApplicationProfile.isControlFromPrintGiven = false;
        }
    }
}
