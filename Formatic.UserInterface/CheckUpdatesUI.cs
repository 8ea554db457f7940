/*
 * Lets the user check for and install updates to both the PC application and the connected
 * printer's firmware. A search reads the printer's unique id and firmware version (or, in dummy
 * mode, a fresh GUID and the fixed version "9.9"), sends them to the update service, and passes
 * the result to UpdatesFoundOnSearch, which fills the version labels and enables the matching
 * update buttons. Each operation registers Instance_VeldetroUpdateProgress with the update service
 * before its service call, so barUpdateProgress follows that operation, and unregisters it
 * afterwards. Service error codes go through ShowUpdateErrors, which shows a message and resets
 * the bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BraleZa;

using Veldetro.UpdateSystem;
using Veldetro.PrintingComponent;
using Veldetro.MessageSystem;
using System.Reflection;

namespace Formatic.UserInterface
{
    public partial class CheckUpdatesUI : UserControl
    {
        /// <summary>
        /// Owning form. The search uses it to hide the yellow bar, and the cancel handler forwards
        /// to it.
        /// </summary>
        private StartUpScreen mMainForm;

        /// <summary>
        /// Win32 call in wininet.dll that returns true when Windows reports an internet connection;
        /// the out flags are ignored by IsConnectedToInternet.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// InitializeComponent must run first because the next line and any immediate search touch
        /// designer-created controls. When mIsSourceMainScreen is true, the search runs inside the
        /// constructor, before Load; Load then rewrites the two current-version labels.
        /// </summary>
        public CheckUpdatesUI(StartUpScreen tmpMainForm, bool mIsSourceMainScreen)
        {
            this.mMainForm = tmpMainForm;

            InitializeComponent();
            lblStatusLine.Text = "";
            if (mIsSourceMainScreen)
            {
                // Null sender and args are fine here because btnSearch_Click never reads them.
                this.btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Null means "not known" for the current versions and "no update" for the new ones. Each
        /// non-null new version enables its button and adds one to the count. Example:
        /// NewApplicationVersion "2.1" and NewFirmwareVersion null give "1 Update(s) Found", with
        /// only the software button enabled.
        /// </summary>
        public void UpdatesFoundOnSearch(bool IsCalledFromYellowBar, string CurrentFirmwareVersion, string NewFirmwareVersion, string CurrentApplicationVersion, string NewApplicationVersion)
        {
            int numUpdatesFound = 0;

                if (CurrentApplicationVersion == null)
                {
                    this.lblVersionCurrentSW.Text = "Unknown";
                }
                else
                {
                    this.lblVersionCurrentSW.Text = CurrentApplicationVersion;
                }

                if (NewApplicationVersion == null)
                {
                    this.lblVersionAvailable.Text = "None";
                    this.btnUpdateSoftware.Enabled = false;
                }
                else
                {
                    this.lblVersionAvailable.Text = NewApplicationVersion;
                    this.btnUpdateSoftware.Enabled = true;
                    numUpdatesFound++;
                }

                if (CurrentFirmwareVersion == null)
                {
                    this.lblVersionCurrentFW.Text = "Unknown";
                }
                else
                {
                    this.lblVersionCurrentFW.Text = CurrentFirmwareVersion;
                }

                if (NewFirmwareVersion == null)
                {
                    this.lblVersionAvailable2.Text = "None";
                    this.btnUpdateFirmware.Enabled = false;
                }
                else
                {
                    this.lblVersionAvailable2.Text = NewFirmwareVersion;
                    this.btnUpdateFirmware.Enabled = true;
                    numUpdatesFound++;
                }

                // With both new versions null the count stays 0, which gives the plain "No Update
                // Available" text instead of "0 Update(s) Found".
                if (numUpdatesFound == 0)
                {
                    lblStatusLine.Text = "No Update Available";
                }
                else
                {
                    lblStatusLine.Text = numUpdatesFound.ToString() + " Update(s) Found";
                }
        }

        private void CheckUpdatesUI_Load(object sender, EventArgs e)
        {
            this.lblVersionCurrentSW.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Requestion Firmware Version from CheckUpdatesUI_Load");
            if (Veldetro.PrintingComponent.Printer.Instance.Connected)
            {
                // cmdSelect(true) is called before each group of printer commands throughout this
                // class, and before cmdGetVersion here.
                Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                this.lblVersionCurrentFW.Text = Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion();
            }
            else 
            {
                this.lblVersionCurrentFW.Text = "Printer not connected"; 
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Registering Event for Veldetro Update Error");
        }

     

        /// <summary>
        /// Leaves the update screen by passing the cancel to the owning form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            mMainForm.cancel();
        }

        /// <summary>
        /// Updates the PC application. The service needs the printer's firmware version and unique
        /// id, so a real printer must come online first. If it does not, the handler returns right
        /// after registering for progress, without calling the service.
        /// </summary>
        private void btnUpdateSoftware_Click(object sender, EventArgs e)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Updates: Updating software application");
            this.lblStatusLine.Text = "Updating UniFoilPrinter PC tool...";
            this.barUpdateProgress.Value = 0; 

            Veldetro.UpdateSystem.UpdateSystemAPI.Instance.RegisterForApplicationUpdateProgressEvents(Instance_VeldetroUpdateProgress);
            string CurrentPrintersFirmwareVersion;
            string UniqueTag;

            // Dummy mode skips the printer and uses a new random GUID and the fixed version "9.9".
            if (!ApplicationProfile.mDummyMode)
            {
                if (!Veldetro.PrintingComponent.Printer.Instance.LoopUntilOnline())
                    return;

                Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                CurrentPrintersFirmwareVersion = Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion();
                UniqueTag = Veldetro.PrintingComponent.Printer.Instance.cmdGetUniqueId();
            }
            else
            {
                UniqueTag = Guid.NewGuid().ToString();
                CurrentPrintersFirmwareVersion = "9.9";
            }
            // The button stays disabled while the call runs and after a SUCCESS result. Any other
            // result re-enables it so the user can try again.
            btnUpdateSoftware.Enabled = false;
            ClientUpdateSvcErrors tmpResults = Veldetro.UpdateSystem.UpdateSystemAPI.Instance.UpdateApplication(CurrentPrintersFirmwareVersion, UniqueTag);
            ShowUpdateErrors(tmpResults);

            if (tmpResults != ClientUpdateSvcErrors.SUCCESS)
            {
                btnUpdateSoftware.Enabled = true;
            }

            Veldetro.UpdateSystem.UpdateSystemAPI.Instance.UnregisterForApplicationUpdateProgressEvents(Instance_VeldetroUpdateProgress);
        }

        /// <summary>
        /// Downloads the firmware through the update service, then flashes it with
        /// cmdUpdateFirmware using the returned file path. The printer must be online both before
        /// the UI changes and again after progress registration. An early return at the second
        /// check leaves the handler registered.
        /// </summary>
        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {

            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Updates: Updating firmware");

            if (!Veldetro.PrintingComponent.Printer.Instance.LoopUntilOnline())
                return;

            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Updates: Printer connection intact");

            this.lblStatusLine.Text = "Downloading UniFoilPrinter Firmware...";
            // Refresh repaints at once, because the download and flash run inside this click
            // handler and would otherwise delay the repaint until they finish.
            this.lblStatusLine.Refresh();
            this.barUpdateProgress.Value = 0;
            this.barUpdateProgress.Refresh();

            Veldetro.UpdateSystem.UpdateSystemAPI.Instance.RegisterForFirmwareUpdateProgressEvents(Instance_VeldetroUpdateProgress);

            if (!Veldetro.PrintingComponent.Printer.Instance.LoopUntilOnline())
                return;

            Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);

            VeldetroMessageResult DialogResult;
            FirmwareUpdateResult tmpResults = Veldetro.UpdateSystem.UpdateSystemAPI.Instance.UpdateFirmware(Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion(), Veldetro.PrintingComponent.Printer.Instance.cmdGetUniqueId());

            if (tmpResults.ErrorStatus == ClientUpdateSvcErrors.SUCCESS)
            {
                this.lblStatusLine.Text = "Updating UniFoilPrinter Firmware...";
                this.lblStatusLine.Refresh();
                Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                // Only a false return from the flash leads to the time-out/retry message. If the
                // flash succeeds but the printer never comes back online, the labels stay
                // unchanged and no message is shown.
                if (Veldetro.PrintingComponent.Printer.Instance.cmdUpdateFirmware(tmpResults.FirmwarePath))
                {
                    // Waits five seconds after flashing before LoopUntilOnline polls the printer
                    // again. The UI thread is blocked during the wait.
                    System.Threading.Thread.Sleep(5000);
                    if (Veldetro.PrintingComponent.Printer.Instance.LoopUntilOnline())
                    {
                        Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                        // Reads the version back from the printer instead of trusting the
                        // downloaded version, so the label shows what the printer now reports.
                        this.lblVersionCurrentFW.Text = Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion();

                        this.lblVersionAvailable2.Text = "None";
                        this.lblStatusLine.Text = "UniFoilPrinter firmware has been updated";
                        this.btnUpdateFirmware.Enabled = false;

                        Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATES_MESSAGE_FIRMWARE_UPDATED);
                    }
                }
                else
                {
                    DialogResult = Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATES_MESSAGE_TIME_OUT_RETRY);
                }
            }
            else
            {
                ShowUpdateErrors(tmpResults.ErrorStatus);
            }
            UpdateSystemAPI.Instance.UnregisterForFirmwareUpdateProgressEvents(Instance_VeldetroUpdateProgress);
        }
        /// <summary>
        /// Wraps InternetGetConnectedState and returns only its bool result.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            int tmpint;
            bool tmpRetVal = InternetGetConnectedState(out tmpint, 0);
            return tmpRetVal;
        }
        /// <summary>
        /// Searches for both kinds of update. A missing internet connection only shows a warning;
        /// the search still continues and lets the service report its own error code.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Updates: Searching for updates");
                
                if (!IsConnectedToInternet())
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Cannot search for updates not connected to internet");                    
                    Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATES_MESSAGE_NO_INTERNET);
                }

                if (!ApplicationProfile.mDummyMode)
                {
                    // Keeps showing the not-connected message while the printer is disconnected.
                    // Any answer other than YES ends the search; YES checks the connection again.
                    while (!Veldetro.PrintingComponent.Printer.Instance.Connected)
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Cannot search for updates not connected to printer");

                        VeldetroMessageResult RetVal = Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.PRINTER_NOT_CONNECTED);
                        if (RetVal != VeldetroMessageResult.YES)
                        {
                            return;
                        }
                    }
                }
                VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Updates: Printer connection intact");

                this.lblStatusLine.Text = "Searching...";
                this.barUpdateProgress.Value = 0;

                Veldetro.UpdateSystem.UpdateSystemAPI.Instance.RegisterForCheckNewUpdateProgressEvents(Instance_VeldetroUpdateProgress);

                VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Came out of Registration for progress Events");

                // Hides the main form's yellow bar before the service call.
                mMainForm.showYellowBar(false);
                VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Came out of showyellowbar");

                string UniqueTag;
                string CurrentPrintersFirmwareVersion;
                VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 0");
                if (!ApplicationProfile.mDummyMode)
                {
                    if (!Veldetro.PrintingComponent.Printer.Instance.LoopUntilOnline())
                        return;

                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 1");
                    Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 2");
                    UniqueTag = Veldetro.PrintingComponent.Printer.Instance.cmdGetUniqueId();
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 3");
                    CurrentPrintersFirmwareVersion = Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion();
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 4");
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 5");
                }
                else
                {
                    UniqueTag = Guid.NewGuid().ToString();
                    CurrentPrintersFirmwareVersion = "9.9";
                }

                // Both values come from the printer, or from the dummy values above. This call
                // drives the progress events registered earlier.
                CheckForNewUpdateResult tmpResults = Veldetro.UpdateSystem.UpdateSystemAPI.Instance.CheckForNewUpdates(CurrentPrintersFirmwareVersion, UniqueTag);

                VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Step 6");                
               
                if (!ApplicationProfile.mDummyMode)
                     VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, "Updates: Came out of CheckNewUpdateProgress Events");
                // UpdatesFoundOnSearch is reached only on SUCCESS. On failure the version labels
                // keep their previous text.
                if (tmpResults.ErrorStatus == ClientUpdateSvcErrors.SUCCESS)
                {
                    UpdatesFoundOnSearch(false, tmpResults.oldFirmwareVersion, tmpResults.newFirmwareVersion, tmpResults.oldApplicationVersion, tmpResults.newApplicationVersion);

                }
                else
                {
                    ShowUpdateErrors(tmpResults.ErrorStatus);
                }

                Veldetro.UpdateSystem.UpdateSystemAPI.Instance.UnregisterForCheckNewUpdateProgressEvents(Instance_VeldetroUpdateProgress);
            
        }

        /// <summary>
        /// Does nothing for SUCCESS. SERVICE_UNAVAILABLE, NO_INTERNET and BUSY each show their own
        /// message. Any other failure shows no message but still resets the progress bar to 0. The
        /// bar is reset through Invoke when the caller is not on the control's thread.
        /// </summary>
        private void ShowUpdateErrors(ClientUpdateSvcErrors error)
        {
            if (error != ClientUpdateSvcErrors.SUCCESS)
            {
                switch (error)
                {
                    case ClientUpdateSvcErrors.SERVICE_UNAVAILABLE:
                        Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATE_SERVICE_UNAVAILABLE);
                        break;

                    case ClientUpdateSvcErrors.NO_INTERNET:
                        Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATES_MESSAGE_NO_INTERNET);
                        break;

                    case ClientUpdateSvcErrors.BUSY:
                        Veldetro.MessageSystem.MessageSystemAPI.Instance.DisplayMessage(this, Veldetro.MessageSystem.VeldetroMessageTypes.UPDATES_ERROR_BUSY_WITH_UPDATE);
                        break;
                }

                if (barUpdateProgress.InvokeRequired)
                {
                    barUpdateProgress.Invoke((MethodInvoker)delegate
                    {
                        this.barUpdateProgress.Value = 0;
                        this.barUpdateProgress.Refresh(); 
                    });
                }
                else
                {
                    this.barUpdateProgress.Value = 0;
                    this.barUpdateProgress.Refresh(); 
                }
            }
        }

        /// <summary>
        /// Progress callback from the update service, which may come from another thread. In that
        /// case Invoke runs the update on the UI thread, because WinForms controls may only be
        /// changed from the thread that created them. The percent must lie within the bar's
        /// Minimum–Maximum (0–100 by default), or setting Value throws ArgumentOutOfRangeException.
        /// </summary>
        private void Instance_VeldetroUpdateProgress(int ProgressPercent)
        {
            if (barUpdateProgress.InvokeRequired)
            {
                barUpdateProgress.Invoke((MethodInvoker)delegate
                {
                    barUpdateProgress.Value = ProgressPercent;
                    barUpdateProgress.Refresh();
                });
            }
            else
            {
                barUpdateProgress.Value = ProgressPercent;
                barUpdateProgress.Refresh(); 
            }
        }
    }
}
