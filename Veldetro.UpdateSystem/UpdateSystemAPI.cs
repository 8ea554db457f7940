/*
 * Checks a remote update service for newer firmware and application builds and downloads them into
 * a temporary folder. It also keeps a local CSV of compatible firmware versions and uploads
 * service requests with zipped logs; all of this runs through a lazily created singleton. Two
 * one-shot timers drive background work: the first counts available updates and raises the
 * auto-check event, the second refreshes the compatibility CSV. Each timer handler re-arms its own
 * timer with a wait derived from a last check time stored in user settings. The public check and
 * compatibility methods write those same timestamps, so a manual check or lookup also postpones
 * the matching background run by a day. Every server call goes through VeldetroServerUpdateSvc,
 * and both timer handlers do no work until a firmware version and unique ID have been set there,
 * either through the properties here or through the public methods' arguments.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using System.Reflection;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Win32;
using Ionic.Zip;
using Veldetro.Utility;
using Logging = BraleZa;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// Class for Veldetro updater.
    /// </summary>
    internal class UpdateSystemAPI
    {
        #region Static Data Member

        /// <summary>
        /// Backing field for the singleton returned by Instance. It stays null until the first read
        /// of Instance, which runs the private constructor and so also starts the timers.
        /// </summary>
        private static UpdateSystemAPI SystemUpdate = null;

        #endregion

        #region Events

        /// <summary>
        /// Raised by GetUpdateCount with the number of kinds of update found, 1 or 2, when the
        /// background check finds at least one. Subscribers are added through RegisterForEvents
        /// with AUTOCHECKUPDATE.
        /// </summary>
        private event AutoUpdateCheckEvent VeldetroUpdateAutoCheckEvent;
        /// <summary>
        /// Receives 10, 50 and 100 on every successful CheckForNewUpdates run, plus 25 when new
        /// firmware is found and 75 when a new application is found. An early failure stops the
        /// sequence where it occurs.
        /// </summary>
        private event UpdateProgress VeldetroCheckForNewUpdateProgressEvent;
        /// <summary>
        /// Receives 10, 25, 50, 75 and 100 from UpdateFirmware as it passes each stage. A failure
        /// returns without sending the remaining values.
        /// </summary>
        private event UpdateProgress VeldetroUpdateFirmwareProgressEvent;
        /// <summary>
        /// Receives 10, 25, 50, 75 and 100 from UpdateApplication. The value 100 is sent once the
        /// archive is extracted, before the updater executable is located and launched, so a later
        /// failure can follow a full progress report.
        /// </summary>
        private event UpdateProgress VeldetroUpdateApplicationProgressEvent;

        #endregion

        #region Non Static Data Members

        /// <summary>
        /// Contains temporary folder
        /// </summary>
        private string TempFolder;

        /// <summary>
        /// Contains update download folder
        /// </summary>
        private string DownloadFolder;

        /// <summary>
        /// Contains extraction folder
        /// </summary>
        private string ExtractFolder;

        /// <summary>
        /// Contains the settings folder path
        /// </summary>
        private string SettingsFolder;

        /// <summary>
        /// Object for synchronisation
        /// </summary>
        private object UpdateSvcLock = new object();

        /// <summary>
        /// Contains timer to check for new updates automatically. To start checking after first time.
        /// </summary>
        private System.Timers.Timer UpdateTimer1 = new System.Timers.Timer();

        /// <summary>
        /// Contains timer to regulary check for new updates.
        /// </summary>
        private System.Timers.Timer UpdateTimer2 = new System.Timers.Timer();

        #endregion
        
        #region Constructor and destructors

        /// <summary>
        /// Contructor of UpdateSystemAPI
        /// </summary>
        private UpdateSystemAPI()
        {
            // Runs once, from Instance. It derives all working folders, ensures the settings
            // folder and compatibility CSV exist, then arms the two timers from the last check
            // times saved in user settings.
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Updater Initialization Step 2.");
            // Temporary working root. DownloadFolder below it is created on demand by the two
            // download methods.
            TempFolder = Path.GetTempPath() + @"\VeldeTro_UniPrinter";
            DownloadFolder = TempFolder + @"\Download";
            ExtractFolder = TempFolder + @"\Extract";
            // Settings live under the local application data folder, in a subfolder named after
            // the company attribute of the executing assembly.
            SettingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\"
                 + ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company
                 + @"\UpdaterSettings";

            // Setup runs under the shared lock, which the timer handlers also take before they act
            // on the saved check times.
            lock (UpdateSvcLock)
            {
                // Assigning null here clears the firmware identity held by the server service.
                // Both timer handlers then fall back to hourly retries until a caller supplies a
                // version and unique ID through a public method or these properties.
                FirmwareVersion = null;
                FirmwareUniqueID = null;
                // Creating the settings folder first gives the CSV load and create calls below a
                // path whose directory exists.
                if (Directory.Exists(SettingsFolder) == false)
                {
                    Directory.CreateDirectory(SettingsFolder);
                }
                var tempCSVFile = UtilityAPI.Instance.LoadCsvFile(SettingsFolder + @"\CompatibilityList.csv");
                // A null result is treated as a missing file. A new CSV is created with the column
                // keys SoftwareVersion and FirmwareVersion and saved, before any refresh or
                // compatibility lookup loads it.
                if (tempCSVFile == null)
                {
                    tempCSVFile = UtilityAPI.Instance.CreateNewCsvFile(SettingsFolder + @"\CompatibilityList.csv");
                    // Each Add call returns the updated handle, which replaces tempCSVFile. The
                    // same reassign-on-every-call pattern is used for the CSV edit calls elsewhere
                    // in this class.
                    tempCSVFile = UtilityAPI.Instance.AddNewKeyName(tempCSVFile, "SoftwareVersion");
                    tempCSVFile = UtilityAPI.Instance.AddNewKeyName(tempCSVFile, "FirmwareVersion");
                    UtilityAPI.Instance.SaveChangesToCsvFile(tempCSVFile);
                }

                // Both timers are one-shot (AutoReset false). Each Elapsed handler restarts its
                // own timer after choosing the next interval, so the next run is scheduled only
                // after the current one has decided how long to wait.
                UpdateTimer1.Elapsed += new System.Timers.ElapsedEventHandler(UpdateTimer1_Elapsed);
                UpdateTimer2.Elapsed += new System.Timers.ElapsedEventHandler(UpdateTimer2_Elapsed);
                // The 500 ms value stays in effect when no shorter wait is computed below, that
                // is, on a new installation or when the saved check is a day or more old.
                UpdateTimer1.Interval = 500; /// Milliseconds. First check after half a second.
                UpdateTimer1.AutoReset = false;
                UpdateTimer2.Interval = 500; /// Milliseconds. First check after half a second.
                UpdateTimer2.AutoReset = false;

                // On a first run the last check times are backdated by a day. As soon as firmware
                // details are known, the handlers then see a check as due rather than waiting 24
                // hours.
                if (Veldetro.UpdateSystem.Properties.Settings.Default.NewInstallation == true)
                {
                    Veldetro.UpdateSystem.Properties.Settings.Default.NewInstallation = false;
                    Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 = DateTime.Now.AddDays(-1);
                    Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2 = DateTime.Now.AddDays(-1);
                    Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                }
                else
                {
                    /// Fixing the timers for the first time.
                    if (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) > DateTime.Now) /// Next check time is today.
                    {
                        // The timer waits only for the remainder of the 24-hour cycle. With the
                        // last check 20 hours ago, AddDays(1) minus now is 4 hours, so the
                        // interval becomes 14,400,000 ms.
                        UpdateTimer1.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) - DateTime.Now).TotalMilliseconds;
                    }
                    if (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) > DateTime.Now) /// Next check time is today.
                    {
                        // Same remainder calculation for the compatibility-list timer, based on
                        // LastCheckTime2. An older timestamp leaves the 500 ms default.
                        UpdateTimer2.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) - DateTime.Now).TotalMilliseconds;
                    }
                }

                // Only the update-count timer honours the AutoCheckUpdate setting. The
                // compatibility-list timer below is started unconditionally.
                if (Veldetro.UpdateSystem.Properties.Settings.Default.AutoCheckUpdate == true)
                {
                    /// Initializing the timers.
                    UpdateTimer1.Start();
                }
                UpdateTimer2.Start();
            }
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Updater Initialization Step 2 Completed.");
        }

        /// <summary>
        /// Event handler for first timer.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void UpdateTimer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Handler for the update-count timer. Each run ends by restarting the one-shot timer,
            // with a wait chosen from three things: whether firmware details are known, whether a
            // day has passed since LastCheckTime1, and what GetUpdateCount sets.
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Updater Timer 1 Triggered");

            // Without a firmware version and unique ID no server query is attempted. The timer is
            // re-armed for about an hour; because the two DateTime.Now reads differ slightly, the
            // value is at most 3,600,000 ms.
            if (string.IsNullOrEmpty(this.FirmwareVersion) || string.IsNullOrEmpty(this.FirmwareUniqueID))
            {
                UpdateTimer1.Interval = (DateTime.Now.AddHours(1) - DateTime.Now).TotalMilliseconds;
                UpdateTimer1.Start();
                return;
            }

            // GetUpdateCount takes this lock again. C# lock is reentrant for the same thread, so
            // the nested acquisition does not block.
            lock (UpdateSvcLock)
            {
                // Re-checked under the lock, which covers the case where CheckForNewUpdates
                // recorded a newer LastCheckTime1 while this timer was waiting. In that case only
                // the remaining time is scheduled.
                if (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) > DateTime.Now) /// Next check time is today.
                {
                    UpdateTimer1.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) - DateTime.Now).TotalMilliseconds;
                }
                else
                {
                    // GetUpdateCount sets the next interval itself: one day after a completed
                    // check, or about an hour when the server is not connected.
                    GetUpdateCount();
                }
                // Restarting here, after the interval is set, keeps the one-shot timer cycling;
                // without it automatic checks would stop after one run.
                UpdateTimer1.Start();
            }
        }

        /// <summary>
        /// Event handler for second timer.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void UpdateTimer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Handler for the compatibility-list timer. It is built like the update-count handler
            // but is driven by LastCheckTime2 and UpdateCompatibilityList, and it runs whether or
            // not automatic update checking is enabled.
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Updater Timer 2 Triggered.");

            // Same hourly retry while firmware details are unknown, even though
            // UpdateCompatibilityList itself sends only the application version to the server.
            if (string.IsNullOrEmpty(this.FirmwareVersion) || string.IsNullOrEmpty(this.FirmwareUniqueID))
            {
                UpdateTimer2.Interval = (DateTime.Now.AddHours(1) - DateTime.Now).TotalMilliseconds;
                UpdateTimer2.Start();
                return;
            }

            lock (UpdateSvcLock)
            {
                // Skips the refresh when IsCompatible or an earlier run already refreshed the list
                // within the last day, and schedules the remainder instead.
                if (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) > DateTime.Now) /// Next check time is today.
                {
                    UpdateTimer2.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) - DateTime.Now).TotalMilliseconds;
                }
                else
                {
                    // UpdateCompatibilityList chooses the next interval: a day after a successful
                    // refresh, or about an hour after a failure or when disconnected.
                    UpdateCompatibilityList();
                }
                // Re-arms the one-shot timer with whichever interval was just chosen.
                UpdateTimer2.Start();
            }
        }

        #endregion

        #region Helper Function

        /// <summary>
        /// Helper function to check whether a path lies inside the given folder.
        /// </summary>
        /// <param name="baseFolder">Folder that must contain the path</param>
        /// <param name="path">Path to check</param>
        /// <returns>True if the path lies inside the folder</returns>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            // Normalises the base folder to end with exactly one separator, so that a sibling such
            // as Download2 does not match Download. Both paths are then resolved by GetFullPath,
            // which removes any .. segments and accepts forward or back slashes.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // Windows paths are case-insensitive, hence OrdinalIgnoreCase. For base C:\T\Download
            // and path C:\T\Download\..\x.bin, the resolved path is C:\T\x.bin, which lacks the
            // prefix C:\T\Download\ and so returns false. The base folder itself also returns
            // false, because it lacks the trailing separator.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Helper function to get count of new updates
        /// </summary>
        private void GetUpdateCount()
        {
            // Counts how many of the two kinds of update, firmware and application, the server
            // reports as new, so the count is 0, 1 or 2. A query failure is logged and counted as
            // no update.
            int UpdateCount = 0;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Getting update count");

            // When disconnected, only the next interval is shortened, to about an hour.
            // LastCheckTime1 is left untouched, so the handler treats the check as still due on
            // its next run.
            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                UpdateTimer1.Interval = (DateTime.Now.AddHours(1) - DateTime.Now).TotalMilliseconds;
                return;
            }

            lock (UpdateSvcLock)
            {
                NewUpdateResult result;

                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Auto-Update Checking Step 1.");

                result = VeldetroServerUpdateSvc.Instance.IsNewFirmwareUpdateAvailable();
                // Any error other than SUCCESS is logged as a warning and the application query
                // below still runs. Unlike CheckForNewUpdates, this path does not stop on an
                // error.
                if (result.Error == UpdateRequestErrors.SUCCESS)
                {
                    if (result.IsNewUpdateAvailable == true)
                    {
                        UpdateCount++;
                    }
                }
                else
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "" + result.Error);
                }

                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Auto-Update Checking Step 2.");

                result = VeldetroServerUpdateSvc.Instance.IsNewAppUpdateAvailable();
                if (result.Error == UpdateRequestErrors.SUCCESS)
                {
                    if (result.IsNewUpdateAvailable == true)
                    {
                        UpdateCount++;
                    }
                }
                else
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "" + result.Error);
                }

                // The check time is recorded even when one or both queries failed, so a failed
                // query is next retried a full day later rather than within the hour.
                Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 = DateTime.Now;
                Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                // LastCheckTime1.AddDays(1) minus LastCheckTime1 is exactly one day, 86,400,000
                // ms. Reading the stored value twice gives that exact figure, unlike two separate
                // DateTime.Now reads.
                UpdateTimer1.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) - Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1).TotalMilliseconds;
            }

            // This method is called only from the timer handler, which still holds UpdateSvcLock.
            // Subscribers therefore run under that lock on a thread-pool thread, since no
            // SynchronizingObject is set, and a Windows Forms subscriber has to marshal to the UI
            // thread itself.
            if (UpdateCount > 0)
            {
                if (VeldetroUpdateAutoCheckEvent != null)
                {
                    VeldetroUpdateAutoCheckEvent(UpdateCount);
                }
            }
        }

        /// <summary>
        /// Helper function to update compatibility list.
        /// </summary>
        private void UpdateCompatibilityList()
        {
            // Replaces the local compatibility CSV with the server's list of firmware versions for
            // the running application version, then records LastCheckTime2. The server result
            // overwrites the CompatibilityList created here.
            CompatibilityList result = new CompatibilityList();
            Object lpCSVFile = null;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Updating compatibility list");

            // When disconnected, the refresh is retried in about an hour and LastCheckTime2 is not
            // touched.
            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                UpdateTimer2.Interval = (DateTime.Now.AddHours(1) - DateTime.Now).TotalMilliseconds;
                return;
            }

            // Only Application.ProductVersion is sent, so every stored row pairs the running
            // application version with one firmware version returned by the server.
            result = VeldetroServerUpdateSvc.Instance.GetFirmwareCompatiblityList(Application.ProductVersion);
            if (result.Error == UpdateRequestErrors.SUCCESS)
            {
                lpCSVFile = UtilityAPI.Instance.LoadCsvFile(SettingsFolder + @"\CompatibilityList.csv");
                int i = 0;
                // All existing rows are cleared first, so the file ends up holding exactly the
                // server's list. An empty FirmwareVersionList leaves no rows, and the CSV scan in
                // IsCompatible then finds no match.
                lpCSVFile = UtilityAPI.Instance.DeleteAllRows(lpCSVFile);
                foreach (string firmwareVersion in result.FirmwareVersionList)
                {
                    // Row i gets column 0 set to the application version and column 1 set to the
                    // firmware version. For a list of 1.2 and 1.3 this writes (app, 1.2) at row 0
                    // and (app, 1.3) at row 1, the layout IsCompatible reads back.
                    lpCSVFile = UtilityAPI.Instance.SetValueAtIndex(lpCSVFile, i, 0, Application.ProductVersion);
                    lpCSVFile = UtilityAPI.Instance.SetValueAtIndex(lpCSVFile, i, 1, firmwareVersion);
                    i++;
                }

                /// Preparing the CSV File.
                UtilityAPI.Instance.SaveChangesToCsvFile(lpCSVFile);

                // Only the success branch records LastCheckTime2, so a failed refresh is retried
                // hourly instead of waiting a day.
                lock (UpdateSvcLock)
                {
                    Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2 = DateTime.Now;
                    Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                    UpdateTimer2.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) - Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2).TotalMilliseconds;
                }
            }
            else
            {
                lock (UpdateSvcLock)
                {
                    // The error branch leaves LastCheckTime2 unchanged and retries in about an
                    // hour.
                    UpdateTimer2.Interval = (DateTime.Now.AddHours(1) - DateTime.Now).TotalMilliseconds;
                }
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "" + result.Error);
            }
        }

        #endregion
      
        #region Public API

        /// <summary>
        /// Property for getting singleton instance
        /// </summary>
        public static UpdateSystemAPI Instance
        {
            get
            {
                // The first access creates the instance, which also runs the constructor's file
                // and timer setup; later reads return the same object.
                if (SystemUpdate == null)
                {
                    SystemUpdate = new UpdateSystemAPI();
                }
                return SystemUpdate;
            }
        }

        /// <summary>
        /// Property for setting the automatic update check options.
        /// </summary>
        public bool AutomaticUpdateChecking
        {
            get
            {
                lock (UpdateSvcLock)
                {
                    // Reads the persisted AutoCheckUpdate setting under the shared lock.
                    return Veldetro.UpdateSystem.Properties.Settings.Default.AutoCheckUpdate;
                }
            }
            set
            {
                lock (UpdateSvcLock)
                {
                    // The new value is saved to user settings, so it also decides whether the
                    // constructor starts the update-count timer on the next launch.
                    Veldetro.UpdateSystem.Properties.Settings.Default.AutoCheckUpdate = value;
                    Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                    // Resetting to 500 ms makes enabling trigger a handler run almost at once. If
                    // LastCheckTime1 is recent, the handler then schedules only the rest of the
                    // day, so enabling does not force an extra server query.
                    UpdateTimer1.Interval = 500;
                    if (Veldetro.UpdateSystem.Properties.Settings.Default.AutoCheckUpdate == true)
                    {
                        UpdateTimer1.Start();
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Automatic checking of updates enabled.");
                    }
                    else
                    {
                        // Stopping affects only the update-count timer; the compatibility-list
                        // timer keeps running.
                        UpdateTimer1.Stop();
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Automatic checking of updates disabled.");
                    }
                }
            }
        }

        /// <summary>
        /// Pass-through to the server service's firmware version; nothing is stored in this class.
        /// The timer handlers test this value for null or empty before doing any work.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return VeldetroServerUpdateSvc.Instance.FirmwareVersion;
            }
            set
            {
                VeldetroServerUpdateSvc.Instance.FirmwareVersion = value;
            }
        }

        /// <summary>
        /// Pass-through for the firmware unique ID. It gates the timer handlers in the same way as
        /// FirmwareVersion.
        /// </summary>
        public string FirmwareUniqueID
        {
            get
            {
                return VeldetroServerUpdateSvc.Instance.FirmwareUniqueID;
            }
            set
            {
                VeldetroServerUpdateSvc.Instance.FirmwareUniqueID = value;
            }
        }

        /// <summary>
        /// Function to register for update events.
        /// </summary>
        /// <param name="SystemEvents">Update event</param>
        /// <param name="FuncObject">Function to call on event</param>
        public void RegisterForEvents(ClientSystemEvents SystemEvents, object FuncObject)
        {
            // Adds FuncObject to the event chosen by SystemEvents. FuncObject must be an
            // AutoUpdateCheckEvent for AUTOCHECKUPDATE and an UpdateProgress for the other three,
            // otherwise the cast throws InvalidCastException. A null FuncObject casts to null and
            // adds nothing.
            string thisMethod = "Registering for event ";
            switch (SystemEvents)
            {
                case ClientSystemEvents.AUTOCHECKUPDATE:
                    thisMethod += "automatic checking for new update";
                    this.VeldetroUpdateAutoCheckEvent += (AutoUpdateCheckEvent)FuncObject;
                    break;
                case ClientSystemEvents.CHECKFORNEWUPDATEPROGRESS:
                    thisMethod += "check for new update progress";
                    this.VeldetroCheckForNewUpdateProgressEvent += (UpdateProgress)FuncObject;
                    break;
                case ClientSystemEvents.UPDATEFIRMWAREPROGRESS:
                    thisMethod += "update firmware progress";
                    this.VeldetroUpdateFirmwareProgressEvent += (UpdateProgress)FuncObject;
                    break;
                case ClientSystemEvents.UPDATEAPPLICATIONPROGRESS:
                    thisMethod += "update application progress";
                    this.VeldetroUpdateApplicationProgressEvent += (UpdateProgress)FuncObject;
                    break;
                // An unlisted value subscribes nothing, and the log line then carries only the
                // prefix.
                default:
                    break;
            }
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, thisMethod);
        }

        /// <summary>
        /// Function to remove from updates events.
        /// </summary>
        /// <param name="SystemEvents">Update events</param>
        /// <param name="FuncObject">Function to unregister</param>
        public void UnregisterForEvents(ClientSystemEvents SystemEvents, object FuncObject)
        {
            // Mirror of RegisterForEvents, with the same cast rules. Removing a delegate that was
            // never added leaves the event unchanged.
            string thisMethod = "Unregistering for event ";
            switch (SystemEvents)
            {
                case ClientSystemEvents.AUTOCHECKUPDATE:
                    thisMethod += "automatic checking for new update";
                    this.VeldetroUpdateAutoCheckEvent -= (AutoUpdateCheckEvent)FuncObject;
                    break;
                case ClientSystemEvents.CHECKFORNEWUPDATEPROGRESS:
                    thisMethod += "check for new update progress";
                    this.VeldetroCheckForNewUpdateProgressEvent -= (UpdateProgress)FuncObject;
                    break;
                case ClientSystemEvents.UPDATEFIRMWAREPROGRESS:
                    thisMethod += "update firmware progress";
                    this.VeldetroUpdateFirmwareProgressEvent -= (UpdateProgress)FuncObject;
                    break;
                case ClientSystemEvents.UPDATEAPPLICATIONPROGRESS:
                    thisMethod += "update application progress";
                    this.VeldetroUpdateApplicationProgressEvent -= (UpdateProgress)FuncObject;
                    break;
                default:
                    break;
            }
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, thisMethod);
        }

        /// <summary>
        /// Registers a function for the progress events of the check for new updates.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void RegisterForCheckNewUpdateProgressEvents(UpdateProgress FuncObject)
        {
            // Typed wrapper: the parameter type makes the cast in RegisterForEvents succeed.
            RegisterForEvents(ClientSystemEvents.CHECKFORNEWUPDATEPROGRESS, FuncObject);
        }

        /// <summary>
        /// Registers a function for the progress events of the firmware update.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void RegisterForFirmwareUpdateProgressEvents(UpdateProgress FuncObject)
        {
            RegisterForEvents(ClientSystemEvents.UPDATEFIRMWAREPROGRESS, FuncObject);
        }

        /// <summary>
        /// Registers a function for the progress events of the application update.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void RegisterForApplicationUpdateProgressEvents(UpdateProgress FuncObject)
        {
            RegisterForEvents(ClientSystemEvents.UPDATEAPPLICATIONPROGRESS, FuncObject);
        }

        /// <summary>
        /// Unregisters a function for the progress events of the check for new updates.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void UnregisterForCheckNewUpdateProgressEvents(UpdateProgress FuncObject)
        {
            // Removal matches by method and target, so a delegate built from the same method as
            // the registered one is enough to unsubscribe it.
            UnregisterForEvents(ClientSystemEvents.CHECKFORNEWUPDATEPROGRESS, FuncObject);
        }

        /// <summary>
        /// Unregisters a function for the progress events of the firmware update.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void UnregisterForFirmwareUpdateProgressEvents(UpdateProgress FuncObject)
        {
            UnregisterForEvents(ClientSystemEvents.UPDATEFIRMWAREPROGRESS, FuncObject);
        }

        /// <summary>
        /// Unregisters a function for the progress events of the application update.
        /// </summary>
        /// <param name="FuncObject">Function to call on event</param>
        public void UnregisterForApplicationUpdateProgressEvents(UpdateProgress FuncObject)
        {
            UnregisterForEvents(ClientSystemEvents.UPDATEAPPLICATIONPROGRESS, FuncObject);
        }

        /// <summary>
        /// Method to check for new updates
        /// </summary>
        /// <param name="firmwareVersion">Current firmware version</param>
        /// <param name="firmwareUniqueID">Firmware Unique ID</param>
        /// <returns>Returns result of check for new update</returns>
        public CheckForNewUpdateResult CheckForNewUpdates(string firmwareVersion, string firmwareUniqueID)
        {
            // Queries firmware availability, then application availability, under the shared lock,
            // and reports progress as it goes. Any query error aborts with a mapped error and null
            // new versions. Success records LastCheckTime1, so the automatic check then waits a
            // day.
            CheckForNewUpdateResult result = new CheckForNewUpdateResult();
            string newFirmwareVersion = null, newApplicationVersion = null;
            bool IsAnyUpdateAvailable = false;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Start checking for new updates");

            // The arguments are stored on the server service before they are validated, so even a
            // rejected call replaces the firmware identity that the timers use.
            this.FirmwareVersion = firmwareVersion;
            this.FirmwareUniqueID = firmwareUniqueID;

            result.IsNewUpdateFound = false;
            // The old versions are filled in before any early return, so failed results still
            // report the caller's firmware version and the running application version.
            result.oldFirmwareVersion = firmwareVersion;
            result.oldApplicationVersion = Application.ProductVersion;

            // An empty version or ID fails fast with INVALIDREQUEST, before the connection is
            // tested.
            if (string.IsNullOrEmpty(firmwareVersion) || string.IsNullOrEmpty(firmwareUniqueID))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Invalid request");
                result.ErrorStatus = ClientUpdateSvcErrors.INVALIDREQUEST;
                result.newFirmwareVersion = null;
                result.newApplicationVersion = null;
                return (result);
            }

            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                result.ErrorStatus = ClientUpdateSvcErrors.SERVERNOTCONNECTED;
                result.newFirmwareVersion = null;
                result.newApplicationVersion = null;
                return (result);
            }

            // Progress starts only after the input and connection checks, so a subscriber that
            // receives 10 knows a server query is about to run.
            if (VeldetroCheckForNewUpdateProgressEvent != null)
            {
                VeldetroCheckForNewUpdateProgressEvent(10);
            }

            // Both queries run in one locked block, so the timer handlers cannot run their own
            // queries between them. A return inside the block releases the lock.
            lock (UpdateSvcLock)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Update Checking Step 1.");
                NewUpdateResult UpdateResult = VeldetroServerUpdateSvc.Instance.IsNewFirmwareUpdateAvailable();

                if (UpdateResult.Error == UpdateRequestErrors.SUCCESS)
                {
                    if (UpdateResult.IsNewUpdateAvailable == true)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "New version found: " + UpdateResult.Version);
                        if (VeldetroCheckForNewUpdateProgressEvent != null)
                        {
                            VeldetroCheckForNewUpdateProgressEvent(25);
                        }
                        newFirmwareVersion = UpdateResult.Version;
                        IsAnyUpdateAvailable = true;
                    }
                }
                else
                {
                    // INTERNALSERVERERROR is reported as such. Any other failure is split by
                    // re-reading IsConnected: a connection lost during the query becomes
                    // SERVERNOTCONNECTED, and everything else becomes INTERNALAPPLICATIONERROR.
                    if (UpdateResult.Error == UpdateRequestErrors.INTERNALSERVERERROR)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal server error.");
                        result.ErrorStatus = ClientUpdateSvcErrors.INTERNALSERVERERROR;
                        result.newFirmwareVersion = null;
                        result.newApplicationVersion = null;
                        return (result);
                    }
                    else if (!VeldetroServerUpdateSvc.Instance.IsConnected)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                        result.ErrorStatus = ClientUpdateSvcErrors.SERVERNOTCONNECTED;
                    }
                    else
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal application error.");
                        result.ErrorStatus = ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR;
                    }
                    result.newFirmwareVersion = null;
                    result.newApplicationVersion = null;
                    return (result);
                }

                // Reached only when the firmware query succeeded, whether or not a new version was
                // found.
                if (VeldetroCheckForNewUpdateProgressEvent != null)
                {
                    VeldetroCheckForNewUpdateProgressEvent(50);
                }

                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Update Checking Step 2.");
                // The application query reuses UpdateResult and has the same error handling. A
                // failure here discards any firmware version found in step 1, because both new
                // versions are returned as null.
                UpdateResult = VeldetroServerUpdateSvc.Instance.IsNewAppUpdateAvailable();
                if (UpdateResult.Error == UpdateRequestErrors.SUCCESS)
                {
                    if (UpdateResult.IsNewUpdateAvailable == true)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "New version found: " + UpdateResult.Version);
                        if (VeldetroCheckForNewUpdateProgressEvent != null)
                        {
                            VeldetroCheckForNewUpdateProgressEvent(75);
                        }
                        newApplicationVersion = UpdateResult.Version;
                        IsAnyUpdateAvailable = true;
                    }
                }
                else
                {
                    if (UpdateResult.Error == UpdateRequestErrors.INTERNALSERVERERROR)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal server error.");
                        result.ErrorStatus = ClientUpdateSvcErrors.INTERNALSERVERERROR;
                        result.newFirmwareVersion = null;
                        result.newApplicationVersion = null;
                        return (result);
                    }
                    else if (!VeldetroServerUpdateSvc.Instance.IsConnected)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                        result.ErrorStatus = ClientUpdateSvcErrors.SERVERNOTCONNECTED;
                    }
                    else
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal application error.");
                        result.ErrorStatus = ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR;
                    }
                    result.newFirmwareVersion = null;
                    result.newApplicationVersion = null;
                    return (result);
                }
            }

            if (VeldetroCheckForNewUpdateProgressEvent != null)
            {
                VeldetroCheckForNewUpdateProgressEvent(100);
            }

            // SUCCESS can come with both versions null, meaning nothing newer exists;
            // IsNewUpdateFound is true when at least one version is set.
            result.ErrorStatus = ClientUpdateSvcErrors.SUCCESS;
            result.IsNewUpdateFound = IsAnyUpdateAvailable;
            result.newFirmwareVersion = newFirmwareVersion;
            result.newApplicationVersion = newApplicationVersion;

            // A successful manual check counts as the daily check. LastCheckTime1 moves to now and
            // the update-count timer's interval becomes one day, 86,400,000 ms.
            lock (UpdateSvcLock)
            {
                Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 = DateTime.Now;
                Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                UpdateTimer1.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1.AddDays(1) - Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1).TotalMilliseconds;
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Completed checking for new updates");

            return (result);
        }

        /// <summary>
        /// Method to download the firmware update
        /// </summary>
        /// <param name="firmwareVersion">Current firmware version</param>
        /// <param name="firmwareUniqueID">Firmware Unique ID</param>
        /// <returns>Returns result of firmware update</returns>
        public FirmwareUpdateResult UpdateFirmware(string firmwareVersion, string firmwareUniqueID)
        {
            // Downloads the firmware package from the server into DownloadFolder. The method
            // itself only writes the file and returns its path.
            FirmwareUpdateResult result = new FirmwareUpdateResult();
            string firmwarePath = null;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Starting firmware update.");

            // As in CheckForNewUpdates, the identity is stored before validation.
            this.FirmwareVersion = firmwareVersion;
            this.FirmwareUniqueID = firmwareUniqueID;

            if (string.IsNullOrEmpty(firmwareVersion) || string.IsNullOrEmpty(firmwareUniqueID))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Invalid request");
                result.ErrorStatus = ClientUpdateSvcErrors.INVALIDREQUEST;
                result.FirmwarePath = null;
                return (result);
            }

            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected.");
                result.ErrorStatus = ClientUpdateSvcErrors.SERVERNOTCONNECTED;
                result.FirmwarePath = null;
                return (result);
            }

            if (VeldetroUpdateFirmwareProgressEvent != null)
            {
                VeldetroUpdateFirmwareProgressEvent(10);
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Get firmware update stream.");
            FirmwareStream resultVeldetroFwStream = VeldetroServerUpdateSvc.Instance.GetFirmwareStream();
            if (VeldetroUpdateFirmwareProgressEvent != null)
            {
                // 25 is reported as soon as the stream call returns, before its error code is
                // examined.
                VeldetroUpdateFirmwareProgressEvent(25);
            }

            // Only INTERNALSERVERERROR and OTHERERRORS are treated as failures here; any other
            // error code falls through to the content checks below.
            if (resultVeldetroFwStream.Error == UpdateRequestErrors.INTERNALSERVERERROR)
            {
                result.ErrorStatus = ClientUpdateSvcErrors.INTERNALSERVERERROR;
                result.FirmwarePath = null;
                return (result);
            }
            else if (resultVeldetroFwStream.Error == UpdateRequestErrors.OTHERERRORS)
            {
                // OTHERERRORS is split by the current connection state, as in CheckForNewUpdates.
                if (!VeldetroServerUpdateSvc.Instance.IsConnected)
                {
                    result.ErrorStatus = ClientUpdateSvcErrors.SERVERNOTCONNECTED;
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                }
                else
                {
                    result.ErrorStatus = ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR;
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal application error");
                }
                result.FirmwarePath = null;
                return (result);
            }

            if (VeldetroUpdateFirmwareProgressEvent != null)
            {
                VeldetroUpdateFirmwareProgressEvent(50);
            }

            // A response without a file name, version or data, or with zero-length data, is
            // rejected as INVALIDUPDATE before anything touches the disk.
            if (resultVeldetroFwStream.FileName == null ||
                resultVeldetroFwStream.Version == null ||
                resultVeldetroFwStream.DataStream == null ||
                resultVeldetroFwStream.DataStream.Length <= 0)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid update stream");
                result.ErrorStatus = ClientUpdateSvcErrors.INVALIDUPDATE;
                result.FirmwarePath = null;
                return (result);
            }

            if (VeldetroUpdateFirmwareProgressEvent != null)
            {
                VeldetroUpdateFirmwareProgressEvent(75);
            }

            // The download folder is created on first use, under the lock shared with
            // UpdateApplication.
            if (Directory.Exists(DownloadFolder) == false)
            {
                lock (UpdateSvcLock)
                {
                    Directory.CreateDirectory(DownloadFolder);
                }
            }

            // The file name from the server is appended as received, so it may contain separators
            // or .. segments. IsPathInsideFolder resolves the result and rejects names such as
            // ..\x.bin that would land outside DownloadFolder.
            firmwarePath = DownloadFolder + @"\" + resultVeldetroFwStream.FileName;

            if (!IsPathInsideFolder(DownloadFolder, firmwarePath))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid update stream file name");
                result.ErrorStatus = ClientUpdateSvcErrors.INVALIDUPDATE;
                result.FirmwarePath = null;
                return (result);
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Saving firmware update stream at " + firmwarePath);

            lock (UpdateSvcLock)
            {
                // WriteAllBytes overwrites any earlier download with the same name.
                File.WriteAllBytes(firmwarePath, resultVeldetroFwStream.DataStream);
            }

            if (VeldetroUpdateFirmwareProgressEvent != null)
            {
                VeldetroUpdateFirmwareProgressEvent(100);
            }

            result.ErrorStatus = ClientUpdateSvcErrors.SUCCESS;
            // FirmwarePath is set only on this success path; every failure returns it as null.
            result.FirmwarePath = firmwarePath;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Completed update firmware");

            return (result);
        }

        /// <summary>
        /// Method to download the application update
        /// </summary>
        /// <param name="firmwareVersion">Current firmware version</param>
        /// <param name="firmwareUniqueID">Firmware Unique ID</param>
        /// <returns>Returns result of application update</returns>
        public ClientUpdateSvcErrors UpdateApplication(string firmwareVersion, string firmwareUniqueID)
        {
            // Downloads the application package, extracts it as a ZIP into ExtractFolder, and
            // launches the updater executable found inside. SUCCESS means that process was
            // started, not that the update has finished.
            ApplicationStream resultVeldetroAppStream;
            string downloadedFilePath = null;
            ZipFile zipFile = null;
            Assembly assembly;
            string exeConfigPath;
            System.Configuration.ExeConfigurationFileMap map;
            System.Configuration.Configuration config;
            System.Configuration.ExeConfigurationFileMap map1;

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Starting application update");

            // Unlike the other public methods, this one only validates the firmware arguments and
            // does not store them on the server service.
            if (string.IsNullOrEmpty(firmwareVersion) || string.IsNullOrEmpty(firmwareUniqueID))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Invalid request");
                return ClientUpdateSvcErrors.INVALIDREQUEST;
            }

            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                return (ClientUpdateSvcErrors.SERVERNOTCONNECTED);
            }

            if (VeldetroUpdateApplicationProgressEvent != null)
            {
                VeldetroUpdateApplicationProgressEvent(10);
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Get application update stream");
            resultVeldetroAppStream = VeldetroServerUpdateSvc.Instance.GetAppStream();
            if (VeldetroUpdateApplicationProgressEvent != null)
            {
                VeldetroUpdateApplicationProgressEvent(25);
            }

            // Same two-way error handling as UpdateFirmware, but the mapped code is returned
            // directly.
            if (resultVeldetroAppStream.Error == UpdateRequestErrors.INTERNALSERVERERROR)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal server error.");
                return (ClientUpdateSvcErrors.INTERNALSERVERERROR);
            }
            else if (resultVeldetroAppStream.Error == UpdateRequestErrors.OTHERERRORS)
            {
                if (!VeldetroServerUpdateSvc.Instance.IsConnected)
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected.");
                    return (ClientUpdateSvcErrors.SERVERNOTCONNECTED);
                }
                else
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Internal application error.");
                    return (ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR);
                }
            }

            if (resultVeldetroAppStream.FileName == null ||
                resultVeldetroAppStream.Version == null ||
                resultVeldetroAppStream.DataStream == null ||
                resultVeldetroAppStream.DataStream.Length <= 0)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid application update stream");
                return ClientUpdateSvcErrors.INVALIDUPDATE;
            }

            if (VeldetroUpdateApplicationProgressEvent != null)
            {
                VeldetroUpdateApplicationProgressEvent(50);
            }

            if (Directory.Exists(DownloadFolder) == false)
            {
                lock (UpdateSvcLock)
                {
                    Directory.CreateDirectory(DownloadFolder);
                }
            }

            // Same containment check as the firmware download, applied to the package name from
            // the server.
            downloadedFilePath = DownloadFolder + @"\" + resultVeldetroAppStream.FileName;
            if (!IsPathInsideFolder(DownloadFolder, downloadedFilePath))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid application update stream file name");
                return ClientUpdateSvcErrors.INVALIDUPDATE;
            }
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Saving downloaded stream at " + downloadedFilePath);

            lock (UpdateSvcLock)
            {
                // The archive is saved before extraction, and the same file name is later passed
                // to the updater process.
                File.WriteAllBytes(downloadedFilePath, resultVeldetroAppStream.DataStream);
            }

            if (VeldetroUpdateApplicationProgressEvent != null)
            {
                VeldetroUpdateApplicationProgressEvent(75);
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Extracting downloaded update");

            lock (UpdateSvcLock)
            {
                // The previous extraction is deleted first, so files from an older package cannot
                // remain next to the new ones.
                if (Directory.Exists(ExtractFolder))
                {
                    Directory.Delete(ExtractFolder, true);
                }
                // IsZipFile turns away anything that is not a ZIP archive, which ends the update
                // with INVALIDUPDATE.
                zipFile = ZipFile.IsZipFile(downloadedFilePath) ? new ZipFile(downloadedFilePath) : null;
                if (zipFile != null)
                {
                    // Every entry is checked before ExtractAll runs. One entry whose name resolves
                    // outside ExtractFolder, such as ../x.exe, aborts the whole extraction with
                    // nothing written.
                    foreach (ZipEntry entry in zipFile.Entries)
                    {
                        if (!IsPathInsideFolder(ExtractFolder, Path.Combine(ExtractFolder, entry.FileName)))
                        {
                            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid entry in ZIP file: " + entry.FileName);
                            return (ClientUpdateSvcErrors.INVALIDUPDATE);
                        }
                    }
                    // OverwriteSilently lets a later entry replace a file with the same path
                    // instead of raising an error.
                    zipFile.ExtractAll(ExtractFolder, ExtractExistingFileAction.OverwriteSilently);
                }
                else
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Invalid ZIP file");
                    return (ClientUpdateSvcErrors.INVALIDUPDATE);
                }
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Completed extraction of ZIP file");
            }

            if (VeldetroUpdateApplicationProgressEvent != null)
            {
                VeldetroUpdateApplicationProgressEvent(100);
            }

            lock (UpdateSvcLock)
            {
                // The updater's name comes from this assembly's .config file. Without that file
                // the update stops with CORRUPTEDUPDATERAPP, even though the package has already
                // been extracted.
                if (File.Exists(Assembly.GetExecutingAssembly().Location + ".config") == false)
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Updater configuration file not found");
                    return (ClientUpdateSvcErrors.CORRUPTEDUPDATERAPP);
                }

                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Starting updater process");

                try
                {
                    assembly = Assembly.GetExecutingAssembly();
                    exeConfigPath = assembly.Location + ".config";
                    map1 = new System.Configuration.ExeConfigurationFileMap();
                    map1.ExeConfigFilename = exeConfigPath;
                    map = map1;
                    // OpenMappedExeConfiguration reads the file at the mapped path rather than the
                    // running application's own configuration. A missing APPNAME key makes the
                    // indexer return null, and the resulting exception is caught below.
                    config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // downloadedFilePath is reused: from here on it holds the updater path
                    // ExtractFolder\AppUpdater\<APPNAME>.exe instead of the archive path.
                    downloadedFilePath = ExtractFolder + @"\AppUpdater\" + config.AppSettings.Settings["APPNAME"].Value + @".exe";
                }
                catch (Exception e)
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Exception getting application updater process path: \n" + e.ToString());
                    return (ClientUpdateSvcErrors.CORRUPTEDUPDATERAPP);
                }

                if (File.Exists(downloadedFilePath) == false)
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Application update process not found.");
                    return (ClientUpdateSvcErrors.INVALIDUPDATE);
                }

                ProcessStartInfo procUpdate = new ProcessStartInfo();
                procUpdate.FileName = downloadedFilePath;
                // Arguments are the current executable path in quotes, then, after a space, the
                // archive file name as received from the server.
                procUpdate.Arguments = "\"" + Application.ExecutablePath + "\"" + ' ' + resultVeldetroAppStream.FileName;
                // The updater runs with a hidden window, and this method does not wait for it to
                // exit.
                procUpdate.WindowStyle = ProcessWindowStyle.Hidden;
                try
                {
                    // A Process.Start failure, for example a file that cannot be executed, becomes
                    // INTERNALAPPLICATIONERROR instead of propagating.
                    Process.Start(procUpdate);
                }
                catch (Exception e)
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Error starting application update process: " + e.ToString());
                    return (ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR);
                }
            }

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Completed application update process");
            return (ClientUpdateSvcErrors.SUCCESS);
        }

        /// <summary>
        /// Method to check if two given versions are compatible.
        /// </summary>
        /// <param name="firmwareVersion">Firmware version</param>
        /// <param name="applicationVersion">Application version</param>
        /// <returns>Returns result of compatibility check</returns>
        public IsCompatibleResult IsCompatible(string currentFirmwareVersion, string firmwareUniqueID, string firmwareVersion, string applicationVersion)
        {
            // Decides in three stages whether firmwareVersion and applicationVersion may be used
            // together. First it matches against COMPATIBLEFWVER in this assembly's config for the
            // running application version. Then, if connected, it refreshes the local CSV from the
            // server for applicationVersion. Finally it scans the CSV for a row holding both
            // versions.
            IsCompatibleResult result = new IsCompatibleResult();
            CompatibilityList list = new CompatibilityList();

            Object lpCsvFile = null;
            // Starts empty, so a missing config file or key leaves stage one unmatched through the
            // Length check.
            string compatibleFirmwareVersion = "";

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Checking compatibility of firmware version " + 
                this.FirmwareVersion + " and application version " + applicationVersion);

            this.FirmwareVersion = currentFirmwareVersion;
            this.FirmwareUniqueID = firmwareUniqueID;

            // All four strings are required. currentFirmwareVersion and firmwareUniqueID are only
            // stored on the server service; the pair being tested is firmwareVersion and
            // applicationVersion.
            if (string.IsNullOrEmpty(currentFirmwareVersion) || string.IsNullOrEmpty(firmwareUniqueID) || string.IsNullOrEmpty(firmwareVersion) || string.IsNullOrEmpty(applicationVersion))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Invalid request");
                result.ErrorStatus = ClientUpdateSvcErrors.INVALIDREQUEST;
                result.IsCompatible = false;
                return (result);
            }

            /// Check properties file.
            lock (UpdateSvcLock)
            {
                // Stage one reads the compatible firmware version for this build from the
                // assembly's own .config file, under the shared lock. A missing file only logs a
                // warning.
                if (File.Exists(Assembly.GetExecutingAssembly().Location + ".config"))
                {
                    try
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Compatible Version Checking Step 1.");
                        string exeConfigPath = Assembly.GetExecutingAssembly().Location + ".config";
                        System.Configuration.ExeConfigurationFileMap map1 = new System.Configuration.ExeConfigurationFileMap();
                        map1.ExeConfigFilename = exeConfigPath;
                        ExeConfigurationFileMap map = map1;
                        Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                        // A missing COMPATIBLEFWVER key throws on .Value. The catch logs it, and
                        // compatibleFirmwareVersion stays empty.
                        compatibleFirmwareVersion = config.AppSettings.Settings["COMPATIBLEFWVER"].Value;
                    }
                    catch (Exception e)
                    {
                        Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Exception loading information from configuration: " + e.Message);
                    }
                }
                else
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "Configuration file not found.");
                }
            }

            /// Check with local version.
            if ((compatibleFirmwareVersion.Length > 0) && (firmwareVersion == compatibleFirmwareVersion) && (applicationVersion == Application.ProductVersion))
            {
                // Reached only when the config names a firmware version equal to firmwareVersion
                // and applicationVersion equals the running ProductVersion. With COMPATIBLEFWVER
                // 2.0 and firmwareVersion 2.0 but a different applicationVersion, the later stages
                // decide.
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Firmware Version Compatible With Current Application Version.");
                result.ErrorStatus = ClientUpdateSvcErrors.SUCCESS;
                result.IsCompatible = true;
                return (result);
            }

            /// Check with CSV File.
            if (VeldetroServerUpdateSvc.Instance.IsConnected == true)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Compatible Version Checking Step 2.");
                // The server list is requested for applicationVersion, not for the running
                // version, and it replaces every row of the local CSV. After this call the file
                // describes only that application version.
                list = VeldetroServerUpdateSvc.Instance.GetFirmwareCompatiblityList(applicationVersion);
                if (list.Error == UpdateRequestErrors.SUCCESS)
                {
                    lpCsvFile = UtilityAPI.Instance.LoadCsvFile(SettingsFolder + @"\CompatibilityList.csv");
                    int i = 0;
                    lpCsvFile = UtilityAPI.Instance.DeleteAllRows(lpCsvFile);
                    foreach (string firmwareItem in list.FirmwareVersionList)
                    {
                        lpCsvFile = UtilityAPI.Instance.SetValueAtIndex(lpCsvFile, i, 0, applicationVersion);
                        lpCsvFile = UtilityAPI.Instance.SetValueAtIndex(lpCsvFile, i, 1, firmwareItem);
                        i++;
                    }

                    /// Preparing the CSV File.
                    UtilityAPI.Instance.SaveChangesToCsvFile(lpCsvFile);

                    // The file was just refreshed, so LastCheckTime2 and the compatibility timer
                    // are reset exactly as UpdateCompatibilityList does, which postpones its next
                    // refresh by a day.
                    lock (UpdateSvcLock)
                    {
                        Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2 = DateTime.Now;
                        Veldetro.UpdateSystem.Properties.Settings.Default.Save();
                        UpdateTimer2.Interval = (Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2.AddDays(1) - Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime2).TotalMilliseconds;
                    }
                }
                else
                {
                    // A server error is only logged, and the method continues with whatever the
                    // local CSV already holds; a disconnected service skips straight to that scan.
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.WARNING, "" + list.Error);
                }
            }

            // The CSV is loaded again, so the scan sees the saved result of a refresh, or the
            // older contents when no refresh happened.
            lpCsvFile = UtilityAPI.Instance.LoadCsvFile(SettingsFolder + @"\CompatibilityList.csv");
            if (lpCsvFile == null)
            {
                result.ErrorStatus = ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR;
                result.IsCompatible = false;
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Error while getting local compatibilit list");
                return (result);
            }

            // Both columns are compared as exact, case-sensitive strings, and the first matching
            // row returns compatible. An empty file or no match returns SUCCESS with IsCompatible
            // false.
            for (int i = 0; i < UtilityAPI.Instance.GetRowCount(lpCsvFile); i++)
            {
                string softwareVersion = UtilityAPI.Instance.GetValueAtIndex(lpCsvFile, i, 0);
                string firmwareVersionItem = UtilityAPI.Instance.GetValueAtIndex(lpCsvFile, i, 1);
                if ((firmwareVersionItem == firmwareVersion) && (softwareVersion == applicationVersion))
                {
                    Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Given versions are compatible");
                    result.ErrorStatus = ClientUpdateSvcErrors.SUCCESS;
                    result.IsCompatible = true;
                    return (result);
                }
            }
            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Given versions are not compatible");
            // SUCCESS here means the lookup itself worked; the answer is in IsCompatible.
            result.ErrorStatus = ClientUpdateSvcErrors.SUCCESS;
            result.IsCompatible = false;
            return (result);
        }

        public ClientUpdateSvcErrors UploadServiceRequest(string firmwareVersion, string firmwareUniqueID, string Name, string Address, string Email, string PhoneNo, string PrinterSerialNo, string Issue)
        {
            // Packs the contact details and two zipped log folders into a ServiceStream and sends
            // it to the server. On success, the files in the log folders are deleted.
            ServiceStream serviceRequest = new ServiceStream();
            ZipFile zipFile = new ZipFile();
            // The log folders sit directly under the company folder in local application data, the
            // same root the settings folder uses.
            string tempLogFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\"
                + ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company;
            string archiveLogFolder = tempLogFolderPath + @"\ArchivedLogs";

            Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.INFO, "Sending request for service");

            // The firmware arguments are stored but not validated; only the six contact and issue
            // fields are required.
            this.FirmwareVersion = firmwareVersion;
            this.FirmwareUniqueID = firmwareUniqueID;

            if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(Address) ||
                string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(PhoneNo) ||
                string.IsNullOrEmpty(PrinterSerialNo) || string.IsNullOrEmpty(Issue))
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Invalid request");
                return (ClientUpdateSvcErrors.INVALIDREQUEST);
            }

            serviceRequest.Name = Name;
            serviceRequest.Address = Address;
            serviceRequest.Email = Email;
            serviceRequest.PhoneNumber = PhoneNo;
            serviceRequest.PrinterSerialNumber = PrinterSerialNo;
            serviceRequest.Issue = Issue;

            // Slot 0 receives the application-log archive path and slot 1 the printer-log archive
            // path.
            serviceRequest.ArchivedLogFiles = new string[2];

            lock (UpdateSvcLock)
            {
                if (Directory.Exists(archiveLogFolder) == false)
                {
                    Directory.CreateDirectory(archiveLogFolder);
                }
                // Archive names carry a timestamp to the second, so requests made in different
                // seconds produce new files in ArchivedLogs instead of overwriting earlier ones.
                zipFile.Initialize(archiveLogFolder + @"\VeldetroLog_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".zip");
                // If a log folder is missing, the archive is still saved without that content, so
                // both log fields of the request are still filled.
                if (Directory.Exists(tempLogFolderPath + @"\FOILfastTTPrinter_AppLogs") == true)
                {
                    zipFile.AddItem(tempLogFolderPath + @"\FOILfastTTPrinter_AppLogs");
                }
                zipFile.Save();

                serviceRequest.SoftwareLogFile = Path.GetFileName(zipFile.Name);
                // The archive bytes are read back from disk after Save, so the request carries the
                // file exactly as saved.
                serviceRequest.SoftwareLog = File.ReadAllBytes(zipFile.Name);
                serviceRequest.ArchivedLogFiles[0] = zipFile.Name;

                // A fresh ZipFile is used for the second archive, since the first one already
                // holds the application-log entries.
                zipFile = new ZipFile();
                zipFile.Initialize(archiveLogFolder + @"\UniFoilPrinterLog_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".zip");
                if (Directory.Exists(tempLogFolderPath + @"\FOILfastTTPrinter_Logs") == true)
                {
                    zipFile.AddItem(tempLogFolderPath + @"\FOILfastTTPrinter_Logs");
                }
                zipFile.Save();

                serviceRequest.PrinterLogFile = Path.GetFileName(zipFile.Name);
                serviceRequest.PrinterLog = File.ReadAllBytes(zipFile.Name);
                serviceRequest.ArchivedLogFiles[1] = zipFile.Name;
            }

            // The connection is tested only after both archives are written, so a disconnected
            // call still leaves them in ArchivedLogs.
            if (VeldetroServerUpdateSvc.Instance.IsConnected == false)
            {
                Logging::VeldetroLogger.Instance.AddMessageToLog(Logging::LogType.ERROR, "Server not connected");
                return (ClientUpdateSvcErrors.SERVERNOTCONNECTED);
            }

            // A single server call carries both archives inline, and only SUCCESS leads to local
            // cleanup.
            UpdateRequestErrors result = VeldetroServerUpdateSvc.Instance.NewServiceRequest(serviceRequest);
            if (result == UpdateRequestErrors.SUCCESS)
            {
                lock (UpdateSvcLock)
                {
                    File.Delete(tempLogFolderPath + @"\" + serviceRequest.SoftwareLogFile);
                    File.Delete(tempLogFolderPath + @"\" + serviceRequest.PrinterLogFile);
                    // Only files directly inside each log folder are deleted; subfolders are left
                    // in place.
                    if (Directory.Exists(tempLogFolderPath + @"\FOILfastTTPrinter_AppLogs") == true)
                    {
                        foreach (string file in Directory.GetFiles(tempLogFolderPath + @"\FOILfastTTPrinter_AppLogs"))
                        {
                            File.Delete(file);
                        }
                    }
                    if (Directory.Exists(tempLogFolderPath + @"\FOILfastTTPrinter_Logs") == true)
                    {
                        foreach (string file in Directory.GetFiles(tempLogFolderPath + @"\FOILfastTTPrinter_Logs"))
                        {
                            File.Delete(file);
                        }
                    }
                }
                return (ClientUpdateSvcErrors.SUCCESS);
            }
            else if (result == UpdateRequestErrors.INTERNALSERVERERROR)
            {
                return (ClientUpdateSvcErrors.INTERNALSERVERERROR);
            }
            else
            {
                // Every other server error code is reported as INTERNALAPPLICATIONERROR.
                return (ClientUpdateSvcErrors.INTERNALAPPLICATIONERROR);
            }
        }
        #endregion
    }
}
