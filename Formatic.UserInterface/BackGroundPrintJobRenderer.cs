/*
 * Runs a print job on a foil printer from a background thread. A singleton is given the layer jobs
 * and the main form, and one of the run methods then starts a thread that steps through a state
 * machine: user prompts, status checks, rendering commands and generating the print. Rendering
 * turns each job image into columns of 84 bytes, cuts tall images into bands one print head high,
 * and groups the columns that carry ink into move, torque and data commands for the printer
 * singleton. Status problems go to an interactive check whose dialogs run on the UI thread through
 * the form's Invoke while the worker thread waits. Calls share the layer list, the copy count, the
 * stop flag, a band counter and global flags in ApplicationProfile, so initialize has to run
 * before any run method reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Veldetro.PrintingComponent.Commands;
using System.Windows.Forms;
using System.IO;
using CustomTabControl;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Veldetro.MessageSystem;
using Veldetro.PrintingComponent;
using Veldetro.Utility.UnitConverter;
using BraleZa;
using Formatic.UserInterface.JobProfileClasses;

namespace Formatic.UserInterface
{
    /// <summary>
    /// All configuration for a run is kept in instance fields of one shared object. A later
    /// initialize call therefore replaces the jobs and form that any run started afterwards will
    /// read.
    /// </summary>
    class BackGroundPrintJobRenderer
    {
        /// <summary>
        /// Number of prints of each layer before the run moves to the next layer. The two-argument
        /// initialize resets it to 1, and step C5 compares it with the per-layer counter
        /// NoOfPrints, so any value of 1 or less gives a single print.
        /// </summary>
        private int noOfCopies = 1;
    // Singleton. Explicit with empty private constructor.
        private static BackGroundPrintJobRenderer instance;
        /// <summary>
        /// The object is created on the first read and the same object is returned on every later
        /// read, so every run method works on the same fields.
        /// </summary>
        public static BackGroundPrintJobRenderer Instance {
            get {
                if (instance == null) {
                    instance = new BackGroundPrintJobRenderer();
                }
                return instance;
            }
        }
        private BackGroundPrintJobRenderer() {
            
        }
        // Singleton End#

        // variable
        private StartUpScreen mMainForm;
        /// <summary>
        /// Holds the thread started by runPrintProcedure. The CSV run and the multi-image run keep
        /// their threads in local variables, so this field refers only to the most recent plain
        /// run.
        /// </summary>
        private Thread th1;
        /// <summary>
        /// Band counter that is reset to 0 when runPrintProcedure or a CSV run starts and raised
        /// once for every band the slicing methods produce. In dummy mode it names the PNG files
        /// written to the temp folder.
        /// </summary>
        private int tempIndex;
        /// <summary>
        /// Set by stopProcedure, or when no edge is detected, and read by the step handlers, which
        /// end their loop when it is true. After the loop it decides whether the user sees the
        /// cancel message. Each printing thread clears it when it starts.
        /// </summary>
        private bool PrintingStopped;
        /// <summary>
        /// One entry per layer, indexed by currentLayerIndex in the state machines. The CSV thread
        /// replaces this field with each group of jobs in turn, so after a CSV run it holds the
        /// last group.
        /// </summary>
        private List<ProfilePrintingJob> ProfilePrintingJobs;
        /// <summary>
        /// Name of the layer last started in step B5 of the main run. Step B6 compares the next
        /// layer's name with it, so the remove-layer prompt appears only when the name changes.
        /// </summary>
        string lastLayerName = "";
        // variable end #

        /// <summary>
        /// get all private parameters
        /// </summary>        
        public void initialize(List<ProfilePrintingJob> profilePrintingJobs, StartUpScreen tmpMainForm) {
            // Delegates with a copy count of 1, so each layer is printed once.
            initialize(profilePrintingJobs, tmpMainForm, 1);
        }
        /// <summary>
        /// get all private parameters
        /// </summary>       
        public void initialize(List<ProfilePrintingJob> profilePrintingJobs, StartUpScreen tmpMainForm, int noOfCopies) {
            // The list is stored by reference, so later changes the caller makes to it are seen by
            // a run that has not yet read it.
            ProfilePrintingJobs = profilePrintingJobs;
            mMainForm = tmpMainForm;
            // The design form is read once, at this point. updateStatus, hideControls and the
            // thread cleanup code call this stored reference, while their null checks test the
            // navigator's current design form.
            mPrintFrmDesign = mMainForm.navigatorObj.mFrmDesign;
            this.noOfCopies = noOfCopies;
        }

        /// <summary>
        /// checks if printer responded with any error
        /// </summary>
        private bool isAnyStatusError(AutoResponse status) {
            // All three status groups are read before the dummy-mode test, so the status object
            // must hold them even when the result will be false.
            AutoStatus1 s1 = status.AutoStatus1;
            AutoStatus2 s2 = status.AutoStatus2;
            AutoStatus3 s3 = status.AutoStatus3;
            // In dummy mode no status flag counts as an error, so the main and CSV runs go
            // straight from C3_1 to C3_2.
            if (ApplicationProfile.mDummyMode) {
                return false;
            }
            else if (s1.DotStatusError ||
                !s1.PaperPresent ||
                s1.TemperatureTooHot ||
                s1.HeadError ||
                !s1.Online ||
                s1.LogFlashCorrupted ||
                s2.NoCalibrationData ||
                s2.StatisticsFlashError ||
                s2.CommandError ||
                s2.IllegalPrintCommand ||
                s2.FoilMotorError)
            {
                // A single listed flag is enough, for example a missing paper flag alone.
                // TorqueSensorError, UsbInRequestTimeout and SlaveProcessorUnresponsive are not
                // tested here, so CheckErrorsBeforePrinting sees them only when a listed flag also
                // sends the run to step B9.
                return true;
            }
            return false;
        }

        /// <summary>
        /// stop current process
        /// </summary>
        public void stopProcedure() {
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "stop ...");
            // Both stop flags are set before the printer is told to stop. PrintingStopped is read
            // by the step handlers between steps, and Printer.bStopPrinting is read in step C5
            // after generatePrint returns. hideControls works from the UI thread or a worker
            // thread, so this method can be called from either.
            PrintingStopped = true;
            Printer.Instance.bStopPrinting = true;
            Printer.Instance.StopPrinting();
            // This clears the global in-progress flag at once. The printing thread clears it again
            // when its loop or its catch block ends.
            ApplicationProfile.mPrintingInProgress = false;
            hideControls();
        }
        /// <summary>
        /// run printing procedure
        /// </summary>
        public void runPrintProcedure() {
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Starting print process");
            try
            {
                // Band numbering for the temp files starts again with each run.
                tempIndex = 0;
                ThreadStart job = new ThreadStart(printingThread);
                th1 = new Thread(job);
                // Start returns at once. The thread reports the outcome of the print itself
                // through dialogs and the log, so this catch only covers failing to create or
                // start the thread.
                th1.Start();
            }
            catch (Exception ex)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, ex.ToString());
            }
        }

        /// <summary>
        /// for CSV printing
        /// </summary>
        public void runCSVPrintProcedure(List<ProfilePrintingJob> profilePrintingJobs, int NumOfPrints, string csvData) {

            try
            {
                tempIndex = 0;
                // The anonymous delegate captures the three arguments, so the thread prints the
                // caller's list and CSV text rather than the list stored by initialize. The form
                // still comes from initialize.
                ThreadStart job = new ThreadStart(delegate {
                    printingThread(profilePrintingJobs, NumOfPrints, csvData);
                });
                Thread csvPrintingThread = new Thread(job);
                csvPrintingThread.Start();
            }
            catch (Exception ex)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, ex.ToString());    
            }
        }
        /// <summary>
        /// run print process
        /// </summary>
        public void runMultiplePrintProcedure() {
          
            // Band numbering restarts here as in the other run methods.
            tempIndex = 0;
           
            // ProfilePrintingJobs[0] is read when the thread runs, not when this method is called.
            // The image list of the first layer at that moment is printed one PrintingJob at a
            // time.
            ThreadStart job = new ThreadStart(delegate {
                printingThread(ProfilePrintingJobs[0].PrintingJobs);
            });
            Thread multiplePrintingThread = new Thread(job);
            multiplePrintingThread.Start();
        }
        /// <summary>
        /// THe first function to be called in the printing workflow to check for Printhead not present, print head too hot, etc
        /// These messages are displayed to the user and user can decide to continue printing or not
        /// </summary>
        private bool CheckErrorsBeforePrinting(AutoResponse status) {
            // Step B9 calls this inside the form's Invoke, so its dialogs open on the UI thread
            // and its printer calls also run there while the printing thread waits. lResult
            // becomes false only just before a return, so reaching the end returns true.
            bool lResult = true;
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, "Step 1");
            if (status.AutoStatus1.DotStatusError)
            {
                // The printer is selected before the failed-dot count is read. A count of 0 lets
                // the check go on even though the dot error flag is set. Any other count continues
                // only when the user presses Retry.
                Printer.Instance.cmdSelect(true);
            
                int lFail = Printer.Instance.cmdGetNumberOfDotsFailed();
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Dot Status Error Dots failed for " + lFail + "dots (DOTFAIL)");
                if (lFail != 0)
                {
                    var lMessageResult = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.DotStatusErrorPrint, lFail);
                    if (lMessageResult != VeldetroMessageResult.ButtonRetry)
                    {
                        lResult = false;

                        return false;
                    }
                }
            }
          
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, "Step 2");
            if (status.AutoStatus1.PaperPresent == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Paper not present Error Dots");
                // Repeats until paper is found after a Retry or the user cancels. Any answer other
                // than Retry or Cancel shows the dialog again without reading the status again.
                while (true)
                {
                    VeldetroMessageResult lMessageResult = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.PaperNotPresentPrint);
                    if (lMessageResult == VeldetroMessageResult.ButtonCancel)
                    {
                        lResult = false;

                        return false;
                    }
                    if (lMessageResult == VeldetroMessageResult.ButtonRetry)
                    {
                        Printer.Instance.cmdSelect(true);
                        // status is replaced with the fresh reading, so every later check in this
                        // method uses it rather than the status passed in.
                        status = Printer.Instance.cmdRequestStatus();

                         AutoStatus1 s1 = status.AutoStatus1;

                         if (s1.PaperPresent)
                        {
                            break;
                        }
                    }
                }
            }
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, "Step 3");
            if (status.AutoStatus1.TemperatureTooHot)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Temperature too hot Error");
                // An overheated head ends the check whatever the user answers: the dialog result
                // is not read, the head goes home and the method returns false.
                var lMessageResult = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.PrintTemperatureHot);
                lResult = false;
                Printer.Instance.cmdGoToHomePosition();
                return false;
            }
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, "Step 4");
            if (status.AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Head Error.");
                DetailedError headError = Printer.Instance.cmdGetErrorBuffer();
                string errmessage = "";
                // The error buffer becomes one line per flag whose value is true, with underscores
                // in the name turned into spaces, so a key such as A_B appears as A B. A null
                // buffer, or one with no true flag, leaves the text empty, and the dialog still
                // opens with an empty text.
                if(headError != null && headError.getDictionary().ContainsValue(true))
                for (int count = 0; count < headError.getDictionary().Count; count++)
                {
                        if (headError.getDictionary().ElementAt(count).Value)
                        {
                            if (!String.IsNullOrEmpty(errmessage))
                                errmessage += "\n";
                            errmessage += headError.getDictionary().ElementAt(count).Key.Replace('_', ' ');
                        }
                }
                // This dialog gets a null owner, unlike the others in this method, which use the
                // main form.
                MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.PrintHeadError, errmessage);
                lResult = false;
                return false;
            }
            if (status.AutoStatus1.Online == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Printer not online.");
                // The status is read again at the top of each pass, so the loop ends as soon as
                // the printer reports online. Otherwise the dialog is shown, only Cancel returns
                // false, and any other answer polls again.
                while (true)
                {
                    status = Printer.Instance.cmdRequestStatus();
                    AutoStatus1 s1 = status.AutoStatus1;
                        
                    if (s1.Online)
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Before Printing. Printer came online. Continuing printing.");
                        break;
                    }
                    else
                    {
                        VeldetroMessageResult lMessageResult = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.PrinterNotOnlinePrint);
                        if (lMessageResult == VeldetroMessageResult.ButtonCancel)
                        {
                            lResult = false;
                            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Before Printing. Printer did not came online. Terminating printing.");
                            return false;
                        }   
                    }
                }
            }
            // The calibration, statistics flash, timed interval, USB timeout and foil motor flags
            // are only logged and never stop the check.
            if (status.AutoStatus2.NoCalibrationData == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. No Calibration data in printer. Continuing printing.");
            }
            if (status.AutoStatus2.StatisticsFlashError == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Statistics flash error. Continuing printing.");
            }
            if (status.AutoStatus2.AutoResponseTimedIntervalEnabled == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, "Before Printing. Auto Response Timed Interval Enabled. Continuing printing.");
            }
            if (status.AutoStatus2.CommandError == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Command Error/Unknown Command. Continuing printing.");
                // For an unknown command error the dialog's Retry switches the navigator to the
                // tool tab and opens the update check, and Help opens the help tab. Either way the
                // printer is selected again and the check goes on.
                VeldetroMessageResult dr = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.PrinterUnknownErrorPrint);
                if (dr == VeldetroMessageResult.ButtonRetry)
                {
                    mMainForm.navigatorObj = mMainForm.getTab(TAB_TYPE.TOOL);
                    mMainForm.navigatorObj.showCheckForUpdates(false);
                }
                else if (dr == VeldetroMessageResult.ButtonHelp)
                {
                    mMainForm.navigatorObj = mMainForm.getTab(TAB_TYPE.HELP);
                    mMainForm.navigatorObj.showHelpUI();
                }
                Printer.Instance.cmdSelect(true);
            }
            if (status.AutoStatus2.IllegalPrintCommand == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Illegal Print Command occurred. Continuing printing.");
                // An image outside the print boundaries is reported in a plain message box. The
                // printer is then selected again and the check carries on.
                System.Windows.Forms.MessageBox.Show("Illegal print command: Print Image is outside boundaries", "Illegal Print Command");
                Printer.Instance.cmdSelect(true);
            }
            if (status.AutoStatus2.FoilMotorError == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Foil Motor Error. Continuing printing.");
            }
            //++++++++++++++++++++ UMR 2.0 PROTOCOL HANDLING ++++++++++++++++++++

            if (status.AutoStatus2.TorqueSensorError == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Torque sensor error. Continuing printing.");
                // The result of the torque sensor dialog is not read, so the check always
                // continues after it.
                var torqueError = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.TorqueSensorError);
            }

            if (status.AutoStatus3.UsbInRequestTimeout == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Usb In Request Timeout occurred. Continuing printing.");
            }

            if (status.AutoStatus3.SlaveProcessorUnresponsive == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Before Printing. Slave processor unresponsive. Continuing printing.");
                // For an unresponsive slave processor the method returns false after the dialog,
                // and the caller then ends the run.
                MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.SlaveProcessorUnresponsive);
                lResult = false;
                return false;
            }
            //++++++++++++++++++++ UMR 2.0 PROTOCOL HANDLING ++++++++++++++++++++


            return lResult;
        }

        /// <summary>
        /// receives the progress reported by the printer; the handler is attached by the printing threads
        /// </summary>
        /// <param name="tmpPercentageDone">the percentage done goes here</param>
        void Instance_PrintingProgress(int tmpPercentageDone)
        {
            {
                // Invoke blocks the thread that raised the printer event until the UI thread has
                // run the delegate.
                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                }));
            }
        }
        /// <summary>
        /// receives the status reported by the printer; the handler is attached by the printing threads
        /// </summary>
        /// <param name="tmpStatus">the status text goes here</param>
        void Instance_PrinterStatusChanged(string tmpStatus)
        {
            {
                // Status-text events are passed to the UI thread with the same blocking Invoke as
                // progress events.
                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                }));
            }
        }
     
      private int PrintAreaSortingComparison(PrintArea pArea1, PrintArea pArea2) {
            // Orders print areas by absolute Y offset at the APA depth level, smaller offsets
            // first. It returns 1, -1 or 0 in the form List.Sort expects, and equal offsets give
            // 0.
            if (pArea1.getAbsYOffset(DEPTH_LEVEL.APA) > pArea2.getAbsYOffset(DEPTH_LEVEL.APA))
            {
                return 1;
            }
            else if(pArea1.getAbsYOffset(DEPTH_LEVEL.APA) < pArea2.getAbsYOffset(DEPTH_LEVEL.APA))
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        private List<PrinterCommand> renderPrintJob(ProfilePrintingJob pJob, string layerName, SOFTNESS tmpSoftness, PrintingJob printingJob, Template template, ORIENTATION orientation) {
           
            // Builds the command list for one PrintingJob of a layer. Some printer settings are
            // sent straight to the printer while rendering; the returned list holds preheat, burn
            // time, speed and the move, torque and data commands for each band, and the caller
            // sends it with generatePrint. The material and layer name pick every value from
            // CoverMaterialType.
            List<PrinterCommand> mPrinterCommandList = new List<PrinterCommand>();


            //======================== Print related Coomands =========================
            if (!ApplicationProfile.mDummyMode)
            {
                // These calls go straight to the printer and are not added to the returned list,
                // so they take effect during rendering, before generatePrint runs. Dummy mode
                // skips only the motor setting.
                Printer.Instance.cmdSetFoilMotorPWM(
                    CoverMaterialType.GetMotorSpeed(pJob.getMaterial, layerName));
            }
            {
                // This block also runs in dummy mode. The major version is the text before the
                // first dot of cmdGetVersion, parsed as an integer, and text that is not a number
                // there throws FormatException.
                if (ApplicationProfile.mDummyCompactMode
                    || int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) == 3)
                {
                    Printer.Instance.cmdEnablePartialHeadLift(ApplicationProfile.mPartialLiftEnabled);
                    if (ApplicationProfile.mPartialLiftEnabled)
                    {
                        // The lift length is stored in millimetres and converted to printer dots
                        // here.
                        Printer.Instance.cmdSetLiftHeadLength((int)UnitConverterAPI.mmToDots(ApplicationProfile.mLiftHeadLength));                    
                    }
                    Printer.Instance.cmdEnableEdgeSensor(ApplicationProfile.mEdgeSensorEnabled);
                    if (ApplicationProfile.mEdgeSensorEnabled)
                    {
                        Printer.Instance.cmdSetMaxObjectLength(ApplicationProfile.mMaxObjectLength);
                        Printer.Instance.cmdSetMaxGapLength(ApplicationProfile.mMaxGapLength);
                        Printer.Instance.cmdSetEdgeThreshold(ApplicationProfile.mEdgeThreshold);
                    }
                }
            }
            //=========================================================================

            //Preheat
            if (ApplicationProfile.PreHeat)
            {
                // The preheat temperatures come first in the list, so the printer receives them
                // before the burn time and speed.
                mPrinterCommandList.Add(new BurnAlphaCommand(CoverMaterialType.GetTempAlpha(pJob.getMaterial, layerName)));
                mPrinterCommandList.Add(new BurnCenterCommand(CoverMaterialType.GetTempCenter(pJob.getMaterial, layerName)));
            }

            //Printing Area
            ushort burntime = CoverMaterialType.GetBurnTime(pJob.getMaterial, layerName);
            if (ApplicationProfile.useRValue)
            {
                int BackOfCover = Printer.Instance.cmdRequestParameter(RequestParameters.TemC_Temperature);
                var tempCalibration = CoverMaterialType.UsePrintheadCalibration(pJob.getMaterial, layerName);
                // With useRValue on, a temperature reading from the printer shifts the material's
                // burn time by 0.8039 per unit of difference from 2980. A burn time of 1000 and a
                // reading of 2900 give 1000 - 80 × 0.8039 = 935.7, which the cast cuts to 935. A
                // reading of 0, or a material without printhead calibration, keeps the base value.
                if (tempCalibration && BackOfCover != 0)
                {
                    burntime = (ushort) ((-(2980 - BackOfCover) * 0.8039) + burntime);
                }
            }
            mPrinterCommandList.Add(new BurnTimeCommand(burntime));
            mPrinterCommandList.Add(new PrintSpeedCommand(CoverMaterialType.GetPrintingSpeed(pJob.getMaterial, layerName)));
            byte tmpTorqueForce;
            // Spine slides use their own torque value. The name comparison is exact and
            // case-sensitive.
            if (printingJob.getSlideName() == "Spine")
            {
                tmpTorqueForce = CoverMaterialType.GetTorqueForceSpine(pJob.getMaterial, layerName);
            }
            else
            {
                tmpTorqueForce = CoverMaterialType.GetTorqueForce(pJob.getMaterial, layerName);
            }
            if (printingJob != null && printingJob.getImage() != null)
            {
                Bitmap persoImg = printingJob.getImage();
                BitmapCustom[] slicedImages;
                bool sliceImages = false;
                // The cover height, the Y of the print area and the cover offset decide whether
                // sliceImageModified pads the image into one band or cuts it into several.
                slicedImages = sliceImageModified(persoImg, printingJob.getCoverHeight(), printingJob.getPrintAreaLocationForPrinting().Y, printingJob.getCoverOffset());
                if (ApplicationProfile.mDummyMode)
                {
                    // In dummy mode the whole image is written to the temp folder, named after the
                    // current band counter, so it can be inspected.
                    persoImg.Save(Path.GetTempPath() + "\\" + tempIndex + ".png");
                }
                Point pAreaLocationForPrinting = printingJob.getPrintAreaLocationForPrinting();
                int index1 = 0;

                int headHeight = ApplicationProfile.mPrintHeadHeight;
                // Every band after the first is placed one dot less than a head height below the
                // one before. A padded band's white offset is also reduced by this one dot before
                // it is used.
                int whiteOffsetForCircle = 1;

                foreach (BitmapCustom slicedImage in slicedImages)
                {
                    byte[][] arr;

                    if (printingJob.getSlideName() == "Spine")
                    {
                        // Spine slides convert the whole image for every band, centred in the
                        // 84-byte column, rather than the band's own bitmap.
                        arr = getArrayFromImageSpine(persoImg);
                    }
                    else
                    {
                        arr = getArrayFromImageNotSpine(slicedImage.bmp);
                    }
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, pAreaLocationForPrinting.ToString());
                    int yOffset = 0;

                    if (printingJob.getSlideName() == "Spine")
                    {
                        if (index1 > 0)
                        {
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, pAreaLocationForPrinting.Y + yOffset);
                        }
                        // getArrayFromImageSpine places the image (672 - height) / 2 bit rows down
                        // the column. Subtracting (headHeight - height) / 2 moves the start back
                        // by the same amount when the head height is 672, so the first image row
                        // lands on the original Y. A 100-row image gives 286 for both.
                        pAreaLocationForPrinting.Y -= (headHeight - persoImg.Height)/2;
                    }
                    else
                    {
                        if (index1 > 0)
                        {
                            // The offsets add up over the bands. With a start Y of 50 and a head
                            // height of 600, band 1 goes to 50 + 599 = 649 and band 2 to 1248.
                            yOffset = headHeight - whiteOffsetForCircle;
                        }

                        if (slicedImage.whiteOffset > 0)
                        {
                            slicedImage.whiteOffset = slicedImage.whiteOffset - whiteOffsetForCircle;
                            // A padded band has white rows above the image, so Y moves up by that
                            // padding and the image stays where it was placed. A padding of 440
                            // becomes 439 after the one-dot reduction, and the band starts 439
                            // dots higher. The reduced value is written back to the band.
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, (pAreaLocationForPrinting.Y + yOffset - slicedImage.whiteOffset));
                        }
                        else
                        {
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, (pAreaLocationForPrinting.Y + yOffset));
                        }
                    }
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, pAreaLocationForPrinting.ToString());
                    // This uses the getCommandsFromImage overload without a Y move offset. Slicing
                    // is passed as false, so every run keeps the 20-column lead-in and the
                    // 10-column tail.
                    mPrinterCommandList.AddRange(getCommandsFromImage(arr, pAreaLocationForPrinting, tmpTorqueForce, sliceImages, template, orientation));
                    index1++;
                }
            }

        
            return mPrinterCommandList;
        }

        /// <summary>
        /// makes the printing commands for all printing jobs of one layer
        /// </summary>
        private List<PrinterCommand> renderPrintJob(string layerName, SOFTNESS tmpSoftness, string mCoverMaterialType, List<PrintingJob> printingJobs, Template template, ORIENTATION orientation)
        {
            // Works like the single-job version, but for every PrintingJob of a layer in one list.
            // Printer setup, preheat, burn time and speed are added once, then each job's bands
            // follow in list order, so one generatePrint call prints the whole layer.
            List<PrinterCommand> mPrinterCommandList = new List<PrinterCommand>();

            //======================== Print related Coomands =========================
            if (!ApplicationProfile.mDummyMode)
            {
                // Unlike the single-job version, all printer setup, including the version check,
                // is skipped in dummy mode.
                Printer.Instance.cmdSetFoilMotorPWM(
                    CoverMaterialType.GetMotorSpeed(mCoverMaterialType, layerName));
                if (ApplicationProfile.mDummyCompactMode
                    || int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) == 3)
                {
                    Printer.Instance.cmdEnablePartialHeadLift(ApplicationProfile.mPartialLiftEnabled);
                    if (ApplicationProfile.mPartialLiftEnabled)
                    {
                        Printer.Instance.cmdSetLiftHeadLength((int)UnitConverterAPI.mmToDots(ApplicationProfile.mLiftHeadLength));
                    }
                    Printer.Instance.cmdEnableEdgeSensor(ApplicationProfile.mEdgeSensorEnabled);
                    if (ApplicationProfile.mEdgeSensorEnabled)
                    {
                        Printer.Instance.cmdSetMaxObjectLength(ApplicationProfile.mMaxObjectLength);
                        Printer.Instance.cmdSetMaxGapLength(ApplicationProfile.mMaxGapLength);
                        Printer.Instance.cmdSetEdgeThreshold(ApplicationProfile.mEdgeThreshold);
                    }
                }
            }
            //=========================================================================

            //Preheat
            if (ApplicationProfile.PreHeat)
            {
                mPrinterCommandList.Add(new BurnAlphaCommand(CoverMaterialType.GetTempAlpha(mCoverMaterialType, layerName)));
                mPrinterCommandList.Add(new BurnCenterCommand(CoverMaterialType.GetTempCenter(mCoverMaterialType, layerName)));
            }

            ushort burntime = CoverMaterialType.GetBurnTime(mCoverMaterialType, layerName);
            if (ApplicationProfile.useRValue)
            {
                int BackOfCover = Printer.Instance.cmdRequestParameter(RequestParameters.TemC_Temperature);
                var tempCalibration = CoverMaterialType.UsePrintheadCalibration(mCoverMaterialType, layerName);
                if (tempCalibration && BackOfCover != 0)
                {
                    // Here the reference value is 3080, and the result is limited to 300–2500
                    // after the cast. A base of 1000 with a reading of 2900 gives 1000 - 180 ×
                    // 0.8039 = 855.3, cut to 855, which is inside the range. A result of 2600
                    // would be stored as 2500.
                    burntime = (ushort)((-(3080 - BackOfCover) * 0.8039) + burntime);
                    if (burntime > 2500)
                    {
                        burntime = 2500;
                    }
                    else if (burntime < 300)
                    {
                        burntime = 300;
                    }
                }
            }
            mPrinterCommandList.Add(new BurnTimeCommand(burntime));
            mPrinterCommandList.Add(new PrintSpeedCommand(CoverMaterialType.GetPrintingSpeed(mCoverMaterialType, layerName)));

            foreach (PrintingJob printingJob in printingJobs)
            {
                // Torque is chosen per job, so spine and non-spine jobs in the same layer can get
                // different values.
                byte tmpTorqueForce;
                if (printingJob.getSlideName() == "Spine")
                {
                    tmpTorqueForce = CoverMaterialType.GetTorqueForceSpine(mCoverMaterialType, layerName);
                }
                else
                {
                    tmpTorqueForce = CoverMaterialType.GetTorqueForce(mCoverMaterialType, layerName);
                }
                Bitmap persoImg = printingJob.getImage();
                // Each job's image is sliced on its own, using that job's cover height, print area
                // position and cover offset.
                BitmapCustom[] slicedImages = sliceImageModified(persoImg, printingJob.getCoverHeight(), printingJob.getPrintAreaLocationForPrinting().Y, printingJob.getCoverOffset());
                Point pAreaLocationForPrinting = printingJob.getPrintAreaLocationForPrinting();
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, pAreaLocationForPrinting.ToString());
                int index1 = 0;
                bool sliceImages = false;
                // Bands after the first move down by one dot less than a head height. The band
                // index times this one dot is passed as the Y move offset, so every move command
                // of band 2 goes to Y - 2.
                int whiteOffsetForCircle = 1;

                foreach (BitmapCustom slicedImage in slicedImages)
                {
                    byte[][] arr;
                    if (printingJob.getSlideName() == "Spine")
                    {
                        arr = getArrayFromImageSpine(persoImg);
                    }
                    else
                    {
                        arr = getArrayFromImageNotSpine(slicedImage.bmp);
                    }
                    int yOffset = 0;

                    if (printingJob.getSlideName() == "Spine")
                    {
                        if (index1 > 0)
                        {
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, pAreaLocationForPrinting.Y + yOffset);
                        }
                        pAreaLocationForPrinting.Y -= (ApplicationProfile.mPrintHeadHeight - persoImg.Height) / 2;
                    }
                    else
                    {
                        if (index1 > 0)
                        {
                            yOffset = ApplicationProfile.mPrintHeadHeight - whiteOffsetForCircle;
                        }

                        if (slicedImage.whiteOffset > 0)
                        {
                            // The white offset is used as stored, without the one-dot reduction of
                            // the single-job version.
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, (pAreaLocationForPrinting.Y + yOffset - slicedImage.whiteOffset));
                        }
                        else
                        {
                            pAreaLocationForPrinting = new Point(pAreaLocationForPrinting.X, (pAreaLocationForPrinting.Y + yOffset));
                        }
                    }
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, pAreaLocationForPrinting.ToString());
                    mPrinterCommandList.AddRange(getCommandsFromImage(arr, pAreaLocationForPrinting, tmpTorqueForce, sliceImages, template, orientation, whiteOffsetForCircle * index1));
                    index1++;
                }
            }
            return mPrinterCommandList;
        }

        public List<PrinterCommand> getCommandsFromImage(byte[][] arr, Point printAreaLocation, byte tmpTorqueForce, bool slice, Template template, ORIENTATION orientation, int YMoveOffset)
        {
            // Turns a column array into printer commands by finding runs of columns that hold ink.
            // A gap shorter than 30 mm stays inside its run; a longer gap splits the image, so the
            // printer moves across it instead of receiving blank data. Each run becomes a move
            // command, a torque command and a data command, and this overload subtracts
            // YMoveOffset from the Y of every move. arr is indexed as [column][byte].
            List<PrinterCommand> lPrinterCommandList = new List<PrinterCommand>();
            // the arrays start and end indexes will be stored here
            int start = -1;
            int end = -1;
            // counter for the white columns between two printable blocks
            int countDecreaseCounter = 0;
            // bool to check if a column is empty
            bool emptyColumn = true;

            // page 48 505-0174-02.pdf UMR1.04
            int xMoveOffset = 20; // point 2.7.2
            int endOffsetOfPerfo = 10; // point 2.7.3

            // slice = true removes both the lead-in before a run and the extension after it. With
            // false, a run of ink columns 100 to 199 starts at column 80 and ends at 209.
            if (slice)
            {
                xMoveOffset = 0;
                endOffsetOfPerfo = 0;
            }
            CoverWindow mCoverWindow;
            Rectangle coverWindowRect, printAreaRectangle;
            // For a type-1B template with at least one window, the first window's margins are
            // turned into a rectangle and compared with the print area, which spans one column per
            // array entry and one row per byte.
            if (template.mType == TEMPLATE_TYPE.type_1B && ((Template1B)template).mWindows != null && ((Template1B)template).mWindows.Count > 0)
            {
                mCoverWindow = ((Template1B)template).mWindows[0];
                printAreaRectangle = new Rectangle();
                printAreaRectangle.X = printAreaLocation.X;
                printAreaRectangle.Y = printAreaLocation.Y;
                printAreaRectangle.Width = arr.Length;
                printAreaRectangle.Height = arr[0].Length;
                coverWindowRect = new Rectangle();

                if (orientation == ORIENTATION.OR_VERTICALSPINE)
                {
                    // coverWindowRect starts at the origin with zero size, so X and Y become the
                    // negated leading margins and the size becomes the summed margins. A left
                    // margin of 10 and a right margin of 5 give X = -10 and width 15. In the other
                    // orientation, top and bottom margins take the horizontal role.
                    coverWindowRect.X -= (int)mCoverWindow.mLeftMargin;
                    coverWindowRect.Y -= (int)mCoverWindow.mTopMargin;
                    coverWindowRect.Width += (int)(mCoverWindow.mLeftMargin + mCoverWindow.mRightMargin);
                    coverWindowRect.Height += (int)(mCoverWindow.mTopMargin + mCoverWindow.mBottomMargin);
                }
                else
                {
                    coverWindowRect.X -= (int)mCoverWindow.mTopMargin;
                    coverWindowRect.Y -= (int)mCoverWindow.mLeftMargin;
                    coverWindowRect.Width += (int)(mCoverWindow.mTopMargin + mCoverWindow.mBottomMargin);
                    coverWindowRect.Height += (int)(mCoverWindow.mLeftMargin + mCoverWindow.mRightMargin);
                }
                if (coverWindowRect.X < printAreaRectangle.X + printAreaRectangle.Width && coverWindowRect.X + coverWindowRect.Width > printAreaRectangle.X)
                {
                    if (coverWindowRect.Y < printAreaRectangle.Y + printAreaRectangle.Height)
                    {
                        var yPrintableOnWindow = coverWindowRect.Y + coverWindowRect.Height;
                        var printAreaY = printAreaRectangle.Y;
                      
                    }
                }
            }

            int i = 0;
            // find the first column that has an ink dot.
            for (; i < arr.Length; i++)
            {
                for (int j = 0; j < arr[0].Length; j++)
                {
                    if (arr[i][j] != 0)
                    {
                        start = i;
                        break;
                    }
                }
                if (start != -1)
                {
                    break;
                }
            }
            if (i == arr.Length) // if all columns have nothing to print
            {
                // No move or data command is produced for a blank band, so the caller adds nothing
                // for it.
                return new List<PrinterCommand>();
            }

            // Each pass handles one run: extend it, count the gap after it, then either join it to
            // the next run or send it. If ink is in columns 100–199 and 220–299 and 20 columns are
            // less than 30 mm, the gap is skipped by continue and one run from 80 to 309 is sent.
            while (true)
            {
                // find the end of the current printable block
                while (i < arr.Length)
                {
                    emptyColumn = true;
                    for (int j = 0; j < arr[0].Length; j++)
                    {
                        if (arr[i][j] != 0)
                        {
                            emptyColumn = false; break;
                        }
                    }
                    if (emptyColumn == true)
                    {
                        // end is the last ink column of the run. The gap counter starts at 1 and
                        // the counting loop below tests this same empty column again, so a gap of
                        // g columns leaves the counter at g + 1.
                        end = i - 1; countDecreaseCounter = 1; break;
                    }
                    i++;
                }

                // Ink reaches the last column. The run is sent from the lead-in start to the final
                // column without the tail extension, and the method returns.
                if (i == arr.Length)
                {
                    start -= xMoveOffset;
                    if (start < 0)
                    {
                        start = 0;
                    }
                    lPrinterCommandList.Add(new MoveCommand(printAreaLocation.X + start, printAreaLocation.Y - YMoveOffset));
                    lPrinterCommandList.Add(new TorqueForceCommand(tmpTorqueForce));
                    end = arr.Length - 1;
                    // The copied array holds end - start entries, the columns from start up to but
                    // not including end. Its entries refer to the same column arrays as arr and
                    // are not copies of them.
                    byte[][] arrTemp = new byte[end - start][];
                    int ii = 0;

                    for (ii = 0; ii < arrTemp.Length; ii++)
                    {
                        arrTemp[ii] = arr[start + ii];
                    }
                    // The column count is cast to ushort for the data command.
                    lPrinterCommandList.Add(new SendDataCommand(arrTemp, (ushort)arrTemp.Length));

                    return lPrinterCommandList;
                }

                // count the white columns after the block
                while (i < arr.Length)
                {
                    emptyColumn = true;

                    for (int j = 0; j < arr[0].Length; j++)
                    {
                        if (arr[i][j] != 0)
                        {
                            emptyColumn = false; break;
                        }
                    }
                    if (emptyColumn)
                    {
                        countDecreaseCounter++; i++;
                    }
                    else
                    {
                        break;
                    }
                }

                // white spaces shorter than 30mm are printed together with the next block
                if (i != arr.Length && countDecreaseCounter < UnitConverterAPI.mmToDots(30))
                {
                    // continue leaves start unchanged, so the next run is joined to this one and
                    // the gap's empty columns are sent as data. end is set again when the joined
                    // run finishes.
                    continue;
                }

                start -= xMoveOffset;
                if (start < 0)
                {
                    start = 0;
                }
                // The tail extension stops at the last column: a run ending at column 995 of a
                // 1000-column array gets end 999, not 1005.
                end += endOffsetOfPerfo;
                if (end >= arr.Length - 1)
                {
                    end = arr.Length - 1;
                }
                // Every run of this band moves to the print area's Y minus YMoveOffset, while X is
                // the print area's X plus the run start.
                lPrinterCommandList.Add(new MoveCommand(printAreaLocation.X + start, printAreaLocation.Y - YMoveOffset));
                lPrinterCommandList.Add(new TorqueForceCommand(tmpTorqueForce));
                byte[][] arrTemp1 = new byte[end - start][];
                int ii1 = 0;
                for (ii1 = 0; ii1 < arrTemp1.Length; ii1++)
                {
                    arrTemp1[ii1] = arr[start + ii1];
                }

                lPrinterCommandList.Add(new SendDataCommand(arrTemp1, (ushort)arrTemp1.Length));
                // i reaches the end of the array when the gap runs to the last column, and that
                // trailing gap is never sent.
                if (i == arr.Length)
                {
                    return lPrinterCommandList;
                }
                // The next run starts at the first ink column after the gap, the column where the
                // counting loop stopped.
                start = i;
            }
        }

        /// <summary>
        /// convert the image parts into printer commands
        /// </summary>
        public List<PrinterCommand> getCommandsFromImage(byte[][] arr, Point printAreaLocation, byte tmpTorqueForce, bool slice, Template template, ORIENTATION orientation)
        {
              // Splits runs the same way as the overload with YMoveOffset, but every move uses the
              // print area's Y unchanged.
              List<PrinterCommand> lPrinterCommandList = new List<PrinterCommand>();
            // the arrays start and end indexes will be stored here
            int start = -1;
            int end = -1;
            // counter for points where white spaces longer than 30mm will be checked at
            int countDecreaseCounter = 0;
            // bool to check if a column is empty
            bool emptyColumn = true;
            // page 48 505-0174-02.pdf UMR1.04
            int xMoveOffset = 20; // point 2.7.2
            int endOffsetOfPerfo = 10; // point 2.7.3
            // For sliced input neither the 20-column lead-in nor the 10-column tail is added.
            if (slice)
            {
                xMoveOffset = 0;
                endOffsetOfPerfo = 0;
            }
            CoverWindow mCoverWindow;
            Rectangle coverWindowRect, printAreaRectangle;

            if (template.mType == TEMPLATE_TYPE.type_1B && ((Template1B)template).mWindows != null && ((Template1B)template).mWindows.Count > 0)
            {
                mCoverWindow = ((Template1B)template).mWindows[0];
                printAreaRectangle = new Rectangle();
                printAreaRectangle.X = printAreaLocation.X;
                printAreaRectangle.Y = printAreaLocation.Y;
                printAreaRectangle.Width = arr.Length;
                printAreaRectangle.Height = arr[0].Length;
                coverWindowRect = new Rectangle();

                if (orientation == ORIENTATION.OR_VERTICALSPINE)
                {
                    coverWindowRect.X -= (int)mCoverWindow.mLeftMargin;
                    coverWindowRect.Y -= (int)mCoverWindow.mTopMargin;
                    coverWindowRect.Width += (int)(mCoverWindow.mLeftMargin + mCoverWindow.mRightMargin);
                    coverWindowRect.Height += (int)(mCoverWindow.mTopMargin + mCoverWindow.mBottomMargin);
                }
                else
                {
                    coverWindowRect.X -= (int)mCoverWindow.mTopMargin;
                    coverWindowRect.Y -= (int)mCoverWindow.mLeftMargin;
                    coverWindowRect.Width += (int)(mCoverWindow.mTopMargin + mCoverWindow.mBottomMargin);
                    coverWindowRect.Height += (int)(mCoverWindow.mLeftMargin + mCoverWindow.mRightMargin);
                }
                if (coverWindowRect.X < printAreaRectangle.X + printAreaRectangle.Width && coverWindowRect.X + coverWindowRect.Width > printAreaRectangle.X)
                {
                    if (coverWindowRect.Y < printAreaRectangle.Y + printAreaRectangle.Height)
                    {
                        var yPrintableOnWindow = coverWindowRect.Y + coverWindowRect.Height;
                        var printAreaY = printAreaRectangle.Y;
                      
                    }
                }
            }

            // This scan leaves i on the first column that holds ink, or at arr.Length for a blank
            // array.
            int i = 0;
            // find the first column that has an ink dot.
            for (; i < arr.Length; i++)
            {
                for (int j = 0; j < arr[0].Length; j++)
                {
                    if (arr[i][j] != 0)
                    {
                        start = i;
                        break;
                    }
                }
                if (start != -1)
                {
                    break;
                }
            }

            if (i == arr.Length) // if all columns have nothing to print
            {
                return new List<PrinterCommand>();
            }

            // For a 1000-column band with ink in columns 100–199 and 700–799 and a gap of 500
            // columns longer than 30 mm, the first pass sends a move to X + 80 with columns
            // 80–208. The second pass sends a move to X + 680 with columns 680–808, and the
            // trailing gap ends the method.
            while (true)
            {
                // find the end of the current printable block
                while (i < arr.Length)
                {
                    emptyColumn = true;
                    for (int j = 0; j < arr[0].Length; j++)
                    {
                        if (arr[i][j] != 0)
                        {
                            emptyColumn = false; break;
                        }
                    }
                    if (emptyColumn == true)
                    {
                        end = i - 1; countDecreaseCounter = 1; break;
                    }
                    i++;
                }

                // When the run reaches the last column, the tail extension is not applied and end
                // is fixed at the final column.
                if (i == arr.Length)
                {
                    start -= xMoveOffset;
                    if (start < 0)
                    {
                        start = 0;
                    }

                    lPrinterCommandList.Add(new MoveCommand(printAreaLocation.X + start, printAreaLocation.Y));
                    lPrinterCommandList.Add(new TorqueForceCommand(tmpTorqueForce));
                    end = arr.Length - 1;
                    byte[][] arrTemp = new byte[end - start][];
                    int ii = 0;
                    for (ii = 0; ii < arrTemp.Length; ii++)
                    {
                        arrTemp[ii] = arr[start + ii];
                    }
                    lPrinterCommandList.Add(new SendDataCommand(arrTemp, (ushort)arrTemp.Length));
                    return lPrinterCommandList;
                }

                // count the white columns after the block
                while (i < arr.Length)
                {
                    emptyColumn = true;

                    for (int j = 0; j < arr[0].Length; j++)
                    {
                        if (arr[i][j] != 0)
                        {
                            emptyColumn = false; break;
                        }
                    }
                    if (emptyColumn)
                    {
                        countDecreaseCounter++; i++;
                    }
                    else
                    {
                        break;
                    }
                }

                // white spaces shorter than 30mm are printed together with the next block
                if (i != arr.Length && countDecreaseCounter < UnitConverterAPI.mmToDots(30))
                {
                    continue;
                }

                start -= xMoveOffset;
                if (start < 0)
                {
                    start = 0;
                }
                end += endOffsetOfPerfo;
                if (end >= arr.Length - 1)
                {
                    end = arr.Length - 1;
                }
                lPrinterCommandList.Add(new MoveCommand(printAreaLocation.X + start, printAreaLocation.Y));
                lPrinterCommandList.Add(new TorqueForceCommand(tmpTorqueForce));
                byte[][] arrTemp1 = new byte[end - start][];
                int ii1 = 0;

                for (ii1 = 0; ii1 < arrTemp1.Length; ii1++)
                {
                    arrTemp1[ii1] = arr[start + ii1];
                }
                lPrinterCommandList.Add(new SendDataCommand(arrTemp1, (ushort)arrTemp1.Length));
                if (i == arr.Length)
                {
                    return lPrinterCommandList;
                }
                // After a long gap, the column the counting loop stopped on is the next ink column
                // and becomes the new run start.
                start = i;
            }
        }

        /// <summary>
        /// convert an image into byte-wise data, centered on the print head
        /// </summary>
        /// <param name="img">the image to convert</param>
        /// <returns>byte gonfiguration of the image</returns>
        public unsafe byte[][] getArrayFromImageSpine(Bitmap img)
        {
            // Builds one 84-byte column, 672 bit rows, for each image column and sets one bit for
            // each dark pixel. The image is moved down by (672 - height) / 2 rows so that it sits
            // in the middle of the column.
            byte[][] arr = new byte[img.Width][];
            // For a 100-row image top is 286, so pixel row 0 becomes bit row 286: byte 35 with
            // mask 1 << 1.
            int top = (672 - img.Height) / 2;

            for (int i = 0; i < img.Width; i++)
            {
                arr[i] = new byte[84];
                for (int j = 0; j < 84; j++)
                {
                    arr[i][j] = 0;
                }
            }
            // LockBits gives access to the pixel memory. The loop steps three bytes per pixel and
            // Stride bytes per row, which matches a 24-bit layout. UnlockBits at the end releases
            // the memory before the bitmap is used again.
            BitmapData bmpData = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, img.PixelFormat);
            byte* rowPointer = (byte*)bmpData.Scan0;
            // for each row
            for (int i = 0; i < bmpData.Height; i++)
            {
                // pointer to the start of the current row
                byte* colPointer = rowPointer + (i * bmpData.Stride);
                // for each pixel in the ith row (1 byte for BGR color)
                for (int j = 0; j < bmpData.Width; j++)
                {
                   
                    // A pixel counts as ink only when all three colour bytes are below 150, so a
                    // grey with 150 or more in any channel stays blank.
                    if (*colPointer < 150 && * (colPointer + 1) < 150  && * (colPointer + 2) < 150)
                    {
                        // Bits are packed most significant first: bit row r goes to byte r / 8
                        // with mask 1 << (7 - r % 8), so row 10 sets 0x20 in byte 1.
                        arr[j][(i + top) / 8] |= (byte)(1 << (7 - ((i + top) % 8)));
                    }
                    
                    colPointer += 3;
                }
            }

            img.UnlockBits(bmpData);
            return arr;
        }

        public unsafe byte[][] getArrayFromImageNotSpine(Bitmap img)
        {
            // Packs the bits the same way but without centring: pixel row i maps straight to bit
            // row i. A band has to be at most 672 rows high for its bits to fit into the 84 bytes.
            byte[][] arr = new byte[img.Width][];

            for (int i = 0; i < img.Width; i++)
            {
                arr[i] = new byte[84];
                for (int j = 0; j < 84; j++)
                {
                    arr[i][j] = 0;
                }
            }
            BitmapData bmpData = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, img.PixelFormat);
            byte* rowPointer = (byte*)bmpData.Scan0;
            // for each row
            for (int i = 0; i < bmpData.Height; i++)
            {
                // pointer to the start of the current row
                byte* p = rowPointer + (i * bmpData.Stride);
                // for each pixel in the ith row (1 byte for BGR color)
                for (int j = 0; j < bmpData.Width; j++)
                {
                  
                    if (*p < 150 && *(p + 1) < 150 && *(p + 2) < 150)
                    {
                        // Row 0 is the highest bit of byte 0, and row 671 would be the lowest bit
                        // of byte 83.
                        arr[j][(i) / 8] |= (byte)(1 << (7 - ((i) % 8)));
                    }

                    p += 3;
                }
            }
            img.UnlockBits(bmpData);

            return arr;
        }
        private static Bitmap MergeTwoImages(Image firstImage, Image secondImage)
        {
            // Either input being null throws ArgumentNullException with the parameter name.
            if (firstImage == null)
            {
                throw new ArgumentNullException("firstImage");
            }

            if (secondImage == null)
            {
                throw new ArgumentNullException("secondImage");
            }

            // The result is as wide as the wider input and as tall as both together, with the
            // second image drawn directly below the first. Images of 100×50 and 80×30 give 100×80,
            // with the second starting at row 50.
            int outputImageWidth = firstImage.Width > secondImage.Width ? firstImage.Width : secondImage.Width;

            int outputImageHeight = firstImage.Height + secondImage.Height;

            // The new bitmap belongs to the caller; both inputs are only read.
            Bitmap outputImage = new Bitmap(outputImageWidth, outputImageHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (Graphics graphics = Graphics.FromImage(outputImage))
            {
                graphics.DrawImage(firstImage, new Rectangle(new Point(), firstImage.Size),
                                   new Rectangle(new Point(), firstImage.Size), GraphicsUnit.Pixel);
                graphics.DrawImage(secondImage, new Rectangle(new Point(0, firstImage.Height), secondImage.Size), new Rectangle(new Point(), secondImage.Size), GraphicsUnit.Pixel);
            }



            return outputImage;
        }
      
        /// <summary>
        /// because the image is too big to be printed alone.
        /// so, we have to slice it into pieces (factors of 82px)
        /// with this, we can see a strict 'slicing window'
        /// that is being used to accomplish this task
        /// "XXXXXXXXXXX|" Slicing Window
        /// "-----------" PrintingArea
        /// "XXXXXXXXXXX|-" Image
        ///              "------------------------------------" PrintHead
        /// 
        /// difference between "-" and "X" is to understand the slicing more clearly
        /// </summary>
        /// <param name="img">a bitmao image in which needs to be sliced :P</param>
        /// <returns>sliced image</returns>
        private Bitmap[] sliceImage(Bitmap img)
        {
          
            // An image no taller than the head is returned unchanged, alone in a one-element
            // array.
            if (img.Height <= ApplicationProfile.mPrintHeadHeight)
            {
                return new Bitmap[1] { img };
            }
            // The band count uses the head height, while the height of the last band uses the
            // print area height. If both were 600, a 1400-row image would give ceil(1400 / 600) =
            // 3 bands of 600, 600 and 200 rows.
            int numOfImages = (int)Math.Ceiling(img.Height / (float)ApplicationProfile.mPrintHeadHeight);
            int remainder = img.Height % ApplicationProfile.mPrintAreaHeight;
            int width = img.Width;
            int height = ApplicationProfile.mPrintHeadHeight;

            Bitmap[] retImg = new Bitmap[numOfImages];
            int heightOffset = 0;
            Bitmap mergedImage = null;
            for (int index = 0; index < numOfImages; index++)
            {
                if (index > 0)
                {
                    if (index == numOfImages - 1)
                    {
                        if (remainder > 0)
                        {
                            height = remainder;
                        }
                    }

                }

                retImg[index] = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(retImg[index]);

                // heightOffset moves down the source by each band's height, so each band starts
                // where the one before it ended.
                g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, heightOffset, width, height), GraphicsUnit.Pixel);
                heightOffset += height;

                // In dummy mode every band is saved under the band counter and added to a stacked
                // picture, which is written to merged.png after the loop.
                if (ApplicationProfile.mDummyMode)
                {
                    retImg[index].Save(Path.GetTempPath() + "\\" + +tempIndex + ".png");
                    if (index == 0)
                    {
                        mergedImage = retImg[index];
                    }
                    else
                    {
                        mergedImage = MergeTwoImages(mergedImage, retImg[index]);
                    }
                }
                // The counter goes up for every band, in dummy mode or not.
                tempIndex++;

                g.Dispose();
            }
            if (mergedImage != null)
            {
                mergedImage.Save(Path.GetTempPath() + @"\merged.png");
            }
            return retImg;
        }


        private BitmapCustom[] sliceImageModified(Bitmap img, int coverSideHeight, int pAreaLocationHeight, int coverOffset)
        {
            // Cuts a job image into bands one head high and records for each band how many white
            // rows were added above the image, which renderPrintJob uses to move the band up. A
            // short cover gives one band with the image at the top. A small image near the cover's
            // end gives one band with the image at the bottom. In all other cases there are
            // several bands, and the last one may be aligned to the bottom.
            bool mergeRequired = false;
            Bitmap mergedImage = null;

            if (coverSideHeight < ApplicationProfile.mPrintAreaHeight)
            {
                // For a cover shorter than the print area, the image goes to the top of a band one
                // head high with white below it, and no shift is recorded.
                BitmapCustom[] retImg = new BitmapCustom[1];
                retImg[0] = new BitmapCustom(new Bitmap(img.Width, ApplicationProfile.mPrintHeadHeight, 
                    System.Drawing.Imaging.PixelFormat.Format24bppRgb), 0);
                Graphics g1 = Graphics.FromImage(retImg[0].bmp);
                g1.DrawImage(img, 0, 0, img.Width, img.Height);
                // The white fill runs from the bottom of the image down to the print area height.
                g1.FillRectangle(Brushes.White, 0, img.Height, img.Width, ApplicationProfile.mPrintAreaHeight - img.Height);
                retImg[0].whiteOffset = 0;
                g1.Dispose();
                return retImg;
            }
            // The second case needs the image to fit the head, and the distance from the print
            // area's Y to the cover's end, coverOffset + coverSideHeight - pAreaLocationHeight, to
            // fit as well. A cover offset of 0, a cover height of 800 and a Y of 300 leave 500
            // rows.
            if (img.Height <= ApplicationProfile.mPrintHeadHeight && ((coverOffset + coverSideHeight - pAreaLocationHeight) <= ApplicationProfile.mPrintHeadHeight))
            {
                BitmapCustom[] retImg = new BitmapCustom[1];
                retImg[0] = new BitmapCustom(new Bitmap(img.Width, ApplicationProfile.mPrintHeadHeight, 
                    System.Drawing.Imaging.PixelFormat.Format24bppRgb), 0);
                Graphics g1 = Graphics.FromImage(retImg[0].bmp);
                g1.FillRectangle(Brushes.White, new Rectangle(0, 0, img.Width, ApplicationProfile.mPrintAreaHeight - img.Height));
                // The image is pushed to the bottom of the print area and the white rows above it
                // are recorded. A print area of 640 and an image of 200 give an offset of 440, and
                // renderPrintJob moves Y up by that amount so the image keeps its place.
                g1.DrawImage(img, 0, ApplicationProfile.mPrintAreaHeight - img.Height, img.Width, img.Height);
                retImg[0].whiteOffset = ApplicationProfile.mPrintAreaHeight - img.Height;
                g1.Dispose();
                return retImg;
            }


            // With several bands, the count again uses the head height and the remainder uses the
            // print area height.
            int numOfImages = (int)Math.Ceiling(img.Height / (float)ApplicationProfile.mPrintHeadHeight);
            int remainder = img.Height % ApplicationProfile.mPrintAreaHeight;

            // A remainder means the last band is shorter and may have to be padded.
            if (remainder > 0)
            {
                mergeRequired = true;
            }

            bool enableWhiteOffset = false;
            int width = img.Width;
            int height = ApplicationProfile.mPrintHeadHeight;

            BitmapCustom[] bands = new BitmapCustom[numOfImages];
           
            int heightOffset = 0;
            for (int index = 0; index < numOfImages; index++)
            {
                if (index > -1)
                {
                    if (index == numOfImages - 1)
                    {
                        if (remainder > 0)
                        {
                            // The last band is padded only when it starts, at heightOffset +
                            // pAreaLocationHeight, below the cover's end minus one head height, so
                            // that a band one head high from there would reach past the cover.
                            if (mergeRequired && heightOffset + pAreaLocationHeight > coverOffset + coverSideHeight - ApplicationProfile.mPrintHeadHeight)
                            {
                                enableWhiteOffset = true;
                            }

                            height = remainder;
                        }
                    }
                }

                

                if (enableWhiteOffset)
                {
                    // A padded band is one head high, with the leftover source rows drawn at print
                    // area height minus remainder. A remainder of 200 and a print area of 640 put
                    // the image rows at 440 and record a white offset of 440.
                    bands[index] = new BitmapCustom(new Bitmap(width, ApplicationProfile.mPrintHeadHeight, 
                        System.Drawing.Imaging.PixelFormat.Format24bppRgb), ApplicationProfile.mPrintAreaHeight - remainder);
                    Graphics g = Graphics.FromImage(bands[index].bmp);
                    g.FillRectangle(Brushes.White, new Rectangle(0, 0, width, ApplicationProfile.mPrintAreaHeight - height));
                    g.DrawImage(img, 
                        new Rectangle(0, ApplicationProfile.mPrintAreaHeight - remainder, width, height), 
                        new Rectangle(0, heightOffset, width, height), GraphicsUnit.Pixel);
                    bands[index].whiteOffset = ApplicationProfile.mPrintAreaHeight - height;
                    mergedImage = new Bitmap(width, height);
                    Graphics g1 = Graphics.FromImage(mergedImage);
                    g1.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, heightOffset, width, height), GraphicsUnit.Pixel);
                    heightOffset += height;
                    mergeRequired = false;

                    tempIndex++;

                    g.Dispose();
                    g1.Dispose();
                }
                else
                {
                  
                    // An unpadded band is the source rows copied into a bitmap of the band's own
                    // height, with no white offset. The last one is shorter when there is a
                    // remainder.
                    bands[index] = new BitmapCustom(new Bitmap(width, height, 
                        System.Drawing.Imaging.PixelFormat.Format24bppRgb),0);
                    Graphics g = Graphics.FromImage(bands[index].bmp);



                    g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, heightOffset, width, height), GraphicsUnit.Pixel);
                    bands[index].whiteOffset = 0;
                    heightOffset += height;
                    // tempIndex counts every band produced, padded or not.
                    tempIndex++;

                    g.Dispose();
                }
            }
           
            return bands;
        }

        private void updateStatus(string value)
        {
            // The text is always logged. The design form is updated only through Invoke, which
            // happens when this is called from a thread other than the UI thread, so a call made
            // on the UI thread, for example inside another Invoke delegate, only writes the log
            // line.
            MethodInvoker uploadDelegate = delegate
            {
                if (mMainForm != null)
                {
                    if (mMainForm.navigatorObj != null)
                    {
                        if (mMainForm.navigatorObj.mFrmDesign != null)
                        {
                            mPrintFrmDesign.updateStatus(value);
                        }
                    }
                }
            };
            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "User Status: " + value);
            if (mMainForm.InvokeRequired)
            {
                mMainForm.Invoke(uploadDelegate);
            }
        }
        private void hideControls()
        {
            // Hides the design form's controls, going through Invoke when called from another
            // thread and running directly otherwise. Each path first checks that the form, the
            // navigator and the design form exist.
            MethodInvoker uploadDelegate = delegate
            {
                if (mMainForm != null)
                {
                    if (mMainForm.navigatorObj != null)
                    {
                        if (mMainForm.navigatorObj.mFrmDesign != null)
                        {
                            mPrintFrmDesign.showControls(false);
                        }
                    }
                }
            };
            if (mMainForm.InvokeRequired)
            {
                mMainForm.Invoke(uploadDelegate);
            }
            else
            {
                if (mMainForm != null)
                {
                    if (mMainForm.navigatorObj != null)
                    {
                        if (mMainForm.navigatorObj.mFrmDesign != null)
                        {
                            mPrintFrmDesign.showControls(false);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Design form stored by initialize. Status updates and control hiding go to it.
        /// </summary>
        internal DesignPrintUI mPrintFrmDesign;
        /// <summary>
        /// Synchronized locks this instance for the whole run. This overload and the CSV overload
        /// carry the attribute, so they never run at the same time on the singleton, and a second
        /// start waits until the first has ended.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void printingThread()
        {
            try
            {
                // State machine for a layered print. B1 waits for the user through a dialog or the
                // printer buttons, B3 prepares the printer and checks for an edge, and C3_1 reads
                // the status and may divert to the interactive check in B9. C3_2 and B5 update the
                // status text, C5 renders and prints the layer, B6 moves to the next layer, B8
                // finishes, and B10 ends the loop.
                PrintProcedureSteps currentStep = PrintProcedureSteps.B1;
                // Step to go back to after a passed error check. C3_1 sets it to C3_2 before
                // jumping to B9.
                PrintProcedureSteps stepAfterContinue = PrintProcedureSteps.B10;
                int currentLayerIndex = 0;
                bool bExitLoop = false;

                VeldetroMessageResult result = new VeldetroMessageResult();
                AutoResponse status = new AutoResponse();

                PrintingStopped = false;
                Printer.Instance.bStopPrinting = false;

                List<PrinterCommand> CommandListFromXML = null;

                // Copy counter for the current layer, running from 1 to noOfCopies. Copies after
                // the first skip rendering again and reuse the status read for the first copy.
                int NoOfPrints = 1;
                // The control hand-off flags start cleared for this run.
                ApplicationProfile.isControlFromPrintRequested = false;
                ApplicationProfile.isControlFromPrintGiven = false;
                // The progress and status handlers are added each time this thread starts.
                Printer.Instance.PrintingProgress += new PrintingProgressDelegate(Instance_PrintingProgress);
                Printer.Instance.PrinterStatusChanged += new PrinterStatusDelegate(Instance_PrinterStatusChanged);
             

                while (!bExitLoop)
                {
                    // When another part of the program asks for control, except during C5, the
                    // thread sets isControlFromPrintGiven and keeps calling DoEvents until that
                    // flag is cleared elsewhere, which pauses the run between steps.
                    if (ApplicationProfile.isControlFromPrintRequested && currentStep != PrintProcedureSteps.C5)
                    {
                        ApplicationProfile.isControlFromPrintRequested = false;
                        ApplicationProfile.isControlFromPrintGiven = true;
                        while (ApplicationProfile.isControlFromPrintGiven)
                        {
                            Application.DoEvents();
                        }
                    }
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Printing Procedure Step: " + currentStep);
                    switch (currentStep)
                    {


                        case PrintProcedureSteps.B1:
                            if (!PrintingStopped)
                            {
                                // B1 selects the printer first. Outside compact dummy mode, dummy
                                // mode or a major version other than 3 starts each print with a
                                // dialog, while version 3 uses the printer's own buttons.
                                Printer.Instance.cmdSelect(true);
                                if (!ApplicationProfile.mDummyCompactMode)
                                {
                                    if (ApplicationProfile.mDummyMode
                                        || int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) != 3)
                                    {
                                        mMainForm.Invoke(new MethodInvoker(delegate()
                                        {
                                            // Continue asks for a second confirmation. Only Cancel
                                            // stops the run, sending the head home; any other
                                            // answer goes to B3. The break after the Invoke skips
                                            // the button polling below.
                                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                        VeldetroMessageTypes.PrintStatusMessage, "[" + ProfilePrintingJobs[currentLayerIndex].getLayerName + "]");

                                            if (result == VeldetroMessageResult.ButtonContinue)
                                            {
                                                result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                               VeldetroMessageTypes.ConfirmContinuePrint);
                                            }
                                            if (result == VeldetroMessageResult.ButtonCancel)
                                            {
                                                currentStep = PrintProcedureSteps.B10;
                                                if (!Printer.Instance.mDummyMode)
                                                {
                                                    Printer.Instance.cmdGoToHomePosition();
                                                }
                                            }
                                            else
                                            {
                                                currentStep = PrintProcedureSteps.B3;
                                            }
                                        }));
                                        break;
                                    }
                                }

                                // Only the first copy waits for a button; later copies go straight
                                // to B3.
                                if (NoOfPrints == 1)
                                {
                                    updateStatus("Waiting for user to press print button");
                                    ushort status1 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                    // Bit 0 and bit 1 of the button parameter are read separately.
                                    // 0x03 cancels the run, 0x02 starts it, and 0x01 or 0x00 leave
                                    // the step at B1, so the buttons are read again on the next
                                    // pass.
                                    if ((status1 & 0x01) == 1 && ((status1 >> 1) & 0x01) == 1)
                                    {

                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Both print buttons pressed. So cancelling print");
                                        bExitLoop = true;
                                        if (!Printer.Instance.mDummyMode)
                                        {
                                            Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                        }
                                    }
                                    else if ((status1 & 0x01) == 1)
                                    {
                                        currentStep = PrintProcedureSteps.B1;
                                    }
                                    else if (((status1 >> 1) & 0x01) == 1)
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print button 1 pressed.");
                                        currentStep = PrintProcedureSteps.B3;
                                    }
                                    else
                                    {
                                        currentStep = PrintProcedureSteps.B1;
                                    }
                                }
                                else
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Printing job no " + NoOfPrints);
                                    currentStep = PrintProcedureSteps.B3;
                                }
                            }
                            else
                            {
                                // A stop requested before B1 ends the loop and sends the head
                                // home, the same way the other steps handle a stop.
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                }
                            }

                            break;
                        case PrintProcedureSteps.B3:
                            // On version 3 or in compact dummy mode, the first copy repeats the
                            // head-lift and edge-sensor setup. If bit 2 of the button parameter is
                            // 0, the printer is asked to move to the next edge.
                            Printer.Instance.cmdSelect(true);
                            if (ApplicationProfile.mDummyCompactMode
                                || (!ApplicationProfile.mDummyMode
                                && int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) == 3))
                            {
                                if (NoOfPrints == 1)
                                {
                                    Printer.Instance.cmdEnablePartialHeadLift(ApplicationProfile.mPartialLiftEnabled);
                                    if (ApplicationProfile.mPartialLiftEnabled)
                                    {
                                        Printer.Instance.cmdSetLiftHeadLength((int)UnitConverterAPI.mmToDots(ApplicationProfile.mLiftHeadLength));
                                    }

                                    Printer.Instance.cmdEnableEdgeSensor(ApplicationProfile.mEdgeSensorEnabled);
                                    if (ApplicationProfile.mEdgeSensorEnabled)

                                    {
                                        Printer.Instance.cmdSetMaxObjectLength(ApplicationProfile.mMaxObjectLength);
                                        Printer.Instance.cmdSetMaxGapLength(ApplicationProfile.mMaxGapLength);
                                        Printer.Instance.cmdSetEdgeThreshold(ApplicationProfile.mEdgeThreshold);
                                        int status1 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                        if (((status1 >> 2) & 0x01) == 0)
                                        {
                                            Printer.Instance.cmdMoveToNextEdge();
                                        }

                                    }
                                }
                            }

                            // After the setup bit 2 is read again. If it is still 0 no edge was
                            // found, so the run is marked as stopped, an error dialog is shown on
                            // the UI thread and the loop ends below.
                            if (ApplicationProfile.mEdgeSensorEnabled)
                            {
                                Printer.Instance.cmdSelect(true);
                                int status1 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                if (((status1 >> 2) & 0x01) == 0)
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "No edge detected");
                                    PrintingStopped = true;
                                    // Printing doesn't start automatically if edge has not been detected
                                    mMainForm.Invoke(new MethodInvoker(delegate()
                                    {
                                        MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                        VeldetroMessageTypes.EdgeNotDetectedError);
                                    }));
                                }
                            }
                            if (!PrintingStopped)
                            {
                                updateStatus("Sending Wake Up Call");
                                currentStep = PrintProcedureSteps.C3_1;
                            }
                            else
                            {
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                }
                            }
                            break;

                        case PrintProcedureSteps.C3_1:
                            if (!PrintingStopped)
                            {
                                updateStatus("Checking Printer Status");
                                if (!ApplicationProfile.mDummyMode)
                                {

                                    // The status is requested twice and the second answer is kept.
                                    // Later copies reuse the reading from the first copy.
                                    if (NoOfPrints == 1)
                                    {
                                        Printer.Instance.cmdSelect(true);
                                        Printer.Instance.cmdRequestStatus();
                                        status = Printer.Instance.cmdRequestStatus();
                                    }

                                    // Any error flag sends the run to B9, with C3_2 as the step to
                                    // resume if the user chooses to go on.
                                    if (isAnyStatusError(status))
                                    {
                                        currentStep = PrintProcedureSteps.B9;
                                        stepAfterContinue = PrintProcedureSteps.C3_2;
                                        updateStatus("");
                                    }
                                    else
                                    {
                                        currentStep = PrintProcedureSteps.C3_2;
                                    }
                                }
                                else
                                {
                                    currentStep = PrintProcedureSteps.C3_2;
                                }
                            }
                            else
                            {
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                   
                                }
                            }
                            break;
                        case PrintProcedureSteps.C3_2:
                            if (!PrintingStopped)
                            {
                                updateStatus("Start");
                                currentStep = PrintProcedureSteps.B5;
                            }
                            else
                            {
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                }
                            }
                            break;

                        case PrintProcedureSteps.B5:
                            if (!PrintingStopped)
                            {
                                updateStatus("Printing Layer " + (currentLayerIndex + 1) + " of " + ProfilePrintingJobs.Count + "...");
                                // B6 compares the next layer's name against the name recorded
                                // here.
                                lastLayerName = ProfilePrintingJobs[currentLayerIndex].getLayerName;
                                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Going to print layer " + currentLayerIndex);
                                currentStep = PrintProcedureSteps.C5;
                            }
                            else
                            {
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                }
                            }
                            break;
                        case PrintProcedureSteps.C5:

                            // C5 renders the whole layer only for the first copy and reuses the
                            // same commands for later copies.
                            SOFTNESS SoftnessVar = ProfilePrintingJobs[currentLayerIndex].getSOFTNESS;
                          
                            if (NoOfPrints == 1)
                            {
                                Printer.Instance.cmdSelect(true);
                                CommandListFromXML = renderPrintJob(ProfilePrintingJobs[currentLayerIndex].getLayerName, 
                                    SoftnessVar, ProfilePrintingJobs[currentLayerIndex].getMaterial, 
                                    ProfilePrintingJobs[currentLayerIndex].PrintingJobs, 
                                    ProfilePrintingJobs[currentLayerIndex].getTemplate,
                                    ProfilePrintingJobs[currentLayerIndex].getOrientation
                                    );

                            }
                            // The descriptions are logged before printing. A null list throws
                            // inside printCommands and is caught there, which is why this call can
                            // come before the null check.
                            printCommands(CommandListFromXML);
                            if (CommandListFromXML != null)
                            {
                                if (!ApplicationProfile.mDummyMode)
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Now going to generate print");
                                    // generatePrint sends the list to the printer. A false result
                                    // ends the run at B10 without sending the head home here.
                                    if (!Printer.Instance.generatePrint(CommandListFromXML))
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Generate print returned false");
                                        currentStep = PrintProcedureSteps.B10;
                                        break;

                                    }

                                    // A stop requested while printing sends the head home and ends
                                    // the run.
                                    if (Veldetro.PrintingComponent.Printer.Instance.bStopPrinting)
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Stop printer");
                                        Printer.Instance.cmdGoToHomePosition();
                                        currentStep = PrintProcedureSteps.B10;
                                    }


                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print generation completed");
                                    if (currentStep == PrintProcedureSteps.B10)
                                    {
                                        break;
                                    }
                                }
                                // While copies remain, the counter goes up and the run returns to
                                // B1. In compact dummy mode or on version 3 with the edge sensor
                                // on, the printer first moves to the next edge; in the other cases
                                // the break leaves the start of the next copy to the B1 dialog.
                                if (noOfCopies > 1 && NoOfPrints < noOfCopies)
                                {
                                    NoOfPrints++;
                                    updateStatus("Going for print job: " + NoOfPrints);
                                    currentStep = PrintProcedureSteps.B1;
                                    if (!ApplicationProfile.mDummyCompactMode)
                                    {
                                        if (!ApplicationProfile.mDummyMode)
                                        {
                                            if (int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) != 3)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    if (ApplicationProfile.mEdgeSensorEnabled)
                                    {
                                        Printer.Instance.cmdSelect(true);
                                        Printer.Instance.cmdMoveToNextEdge();
                                    }

                                    break;
                                }

                            }
                            // Every copy of this layer has been printed.
                            currentStep = PrintProcedureSteps.B6;

                            break;

                        case PrintProcedureSteps.B6:
                            // B6 resets the copy count and moves on to the next layer.
                            NoOfPrints = 1;
                            currentLayerIndex++;
                            if (currentLayerIndex < ProfilePrintingJobs.Count)
                            {
                                // From the printing thread the prompt runs through Invoke; the
                                // else branch does the same work when already on the UI thread.
                                if (mMainForm.InvokeRequired)
                                {
                                    mMainForm.Invoke(new MethodInvoker(delegate()
                                    {
                                        // The remove-layer prompt appears only when the next
                                        // layer's name differs from the last printed one, so
                                        // layers with the same name print one after another.
                                        // Cancel ends the run and sends the head home; any other
                                        // answer goes to B5, skipping the button wait and the
                                        // status check.
                                        if (lastLayerName != ProfilePrintingJobs[currentLayerIndex].getLayerName)
                                        {
                                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                       VeldetroMessageTypes.WantToRemoveLayer, ProfilePrintingJobs[currentLayerIndex].getLayerName);
                                            updateStatus("");
                                            if (result == VeldetroMessageResult.ButtonCancel)
                                            {
                                                currentStep = PrintProcedureSteps.B10;
                                                if (!Printer.Instance.mDummyMode)
                                                {
                                                    Printer.Instance.cmdGoToHomePosition();
                                                }
                                            }
                                            else
                                            {
                                                currentStep = PrintProcedureSteps.B5;
                                            }
                                        }
                                        else
                                        {
                                            currentStep = PrintProcedureSteps.B5;
                                        }
                                    }));
                                }
                                else
                                {
                                    {
                                        if (lastLayerName != ProfilePrintingJobs[currentLayerIndex].getLayerName)
                                        {
                                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                       VeldetroMessageTypes.WantToRemoveLayer, ProfilePrintingJobs[currentLayerIndex].getLayerName);
                                            updateStatus("");
                                            if (result == VeldetroMessageResult.ButtonCancel)
                                            {
                                                currentStep = PrintProcedureSteps.B10;
                                                if (!Printer.Instance.mDummyMode)
                                                {
                                                    Printer.Instance.cmdGoToHomePosition();
                                                }
                                            }
                                            else
                                            {
                                                currentStep = PrintProcedureSteps.B5;
                                            }
                                        }
                                        else
                                        {
                                            currentStep = PrintProcedureSteps.B5;
                                        }
                                    }
                                }

                            }
                            else
                            {//else End the Process
                                // No layers are left, so the run finishes.
                                currentStep = PrintProcedureSteps.B8;

                            }
                            break;
                        case PrintProcedureSteps.B8:

                            // Further utilities/action's after print job has completed.
                            if (!PrintingStopped)
                            {
                                // B8 sends the head home and shows the completion dialog, unless
                                // the run was stopped.
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();
                                }
                                updateStatus("Printing Complete");
                                mMainForm.Invoke(new MethodInvoker(delegate()
                                {
                                    // if i'm done with all slides, ask the user if it's ok to finish off the actions...
                                    result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                VeldetroMessageTypes.PrintJobComplete);
                                }));
                            }
                            else
                            {
                                bExitLoop = true;
                                if (!Printer.Instance.mDummyMode)
                                {
                                    Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                }
                            }

                            currentStep = PrintProcedureSteps.B10;

                            break;
                        case PrintProcedureSteps.B9:
                            // B9 shows the error dialogs on the UI thread. If the check passes,
                            // the run resumes at stepAfterContinue; otherwise it ends at B10 with
                            // the head sent home.
                            if (mMainForm.InvokeRequired)
                            {
                                mMainForm.Invoke(new MethodInvoker(delegate()
                                {
                                    if (CheckErrorsBeforePrinting(status))
                                    {
                                        currentStep = stepAfterContinue;
                                    }
                                    else
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Checking errors before printing returned false. Terminating printing.");
                                        currentStep = PrintProcedureSteps.B10;
                                        if (!Printer.Instance.mDummyMode)
                                        {
                                            Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                        }
                                    }
                                }));
                            }
                            break;
                        case PrintProcedureSteps.B10:
                            {
                                bExitLoop = true;
                                break;
                            }
                    }
                }
                // After the loop the in-progress flag is cleared, and a stopped run tells the user
                // before the form is enabled again and the controls are hidden.
                ApplicationProfile.mPrintingInProgress = false;

            
                if (PrintingStopped)
                {
                    System.Windows.Forms.MessageBox.Show("Printing has been cancelled.");
                }
               
                updateStatus("");
                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                    mMainForm.Enabled = true;
                    if (mMainForm != null)
                    {
                        if (mMainForm.navigatorObj != null)
                        {
                            if (mMainForm.navigatorObj.mFrmDesign != null)
                            {
                                mPrintFrmDesign.showControls(false);
                            }
                        }
                    }
                }));
                //OUTERMOST CATCH BLOCK                    
            }
            catch (Exception ex)
            {

                // Any exception in the loop ends the run here. The head goes home and the user
                // sees either the cancel message or the exception text; in the second case
                // stopProcedure also stops the printer. The printer is then deselected and the
                // form enabled again.
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Exception in print process: " + ex.ToString());
                ApplicationProfile.mPrintingInProgress = false;
                if (!Printer.Instance.mDummyMode)
                {
                    Printer.Instance.cmdGoToHomePosition();
                }
				if (PrintingStopped)
                {                 
                    updateStatus("");
                    System.Windows.Forms.MessageBox.Show("Printing has been cancelled.");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    stopProcedure();
                }
                if (!Printer.Instance.mDummyMode)
                {
                    Printer.Instance.cmdSelect(false);
                }
                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                    mMainForm.Enabled = true;
                    updateStatus("");
                    if (mMainForm != null)
                    {
                        if (mMainForm.navigatorObj != null)
                        {
                            if (mMainForm.navigatorObj.mFrmDesign != null)
                            {
                                mPrintFrmDesign.showControls(false);
                            }
                        }
                    }
                }));

            }
        }
        private void printCommands(List<PrinterCommand> commandsList)
        {
            // Writes the description of every command except data blocks to the log and the
            // console, so image data stays out of the log. A null list throws inside the foreach,
            // and the catch logs it.
            try
            {
                foreach (PrinterCommand pc in commandsList)
                {
                    if (!(pc is SendDataCommand))
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleInfoMode, pc.getStringDescription());
                        Console.Out.WriteLine(pc.getStringDescription());
                    }

                }
            }
            catch (Exception eta)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Print commands error: " + eta.Message);
                if (mMainForm.InvokeRequired)
                {
                    mMainForm.Invoke(new MethodInvoker(delegate()
                    {
                        Console.Out.WriteLine(eta.Message);
                    }));
                }
            }

        }
        /// <summary>
        /// the primary printing dispatcher function
        /// </summary>
        private void printingThread(List<PrintingJob> printingJobs)
        {
            // Prints each PrintingJob of one list as a separate print using the first layer's
            // settings. Each image starts at B1 with a dialog, passes the status check, is
            // rendered by the single-job renderPrintJob in C5 and counted in printedImages. After
            // the last image, B6 and B8 finish the run.
            PrintProcedureSteps currentStep = PrintProcedureSteps.B1;
            PrintProcedureSteps stepAfterContinue = PrintProcedureSteps.B10;
            
            // Index of the next image in printingJobs, which is also the number printed so far.
            int printedImages = 0;
            int currentLayerIndex = 0;
            
            bool bExitLoop = false;

            VeldetroMessageResult result = new VeldetroMessageResult();
            AutoResponse status = new AutoResponse();

            try
            {
            // The stop flags are cleared at the start of this run; the control hand-off flags are
            // not.
            Printer.Instance.bStopPrinting = false;
            PrintingStopped = false;
            Printer.Instance.PrintingProgress += new PrintingProgressDelegate(Instance_PrintingProgress);
            Printer.Instance.PrinterStatusChanged += new PrinterStatusDelegate(Instance_PrinterStatusChanged);
            while (!bExitLoop)
            {
                if (ApplicationProfile.isControlFromPrintRequested)
                {
                    ApplicationProfile.isControlFromPrintRequested = false;
                    ApplicationProfile.isControlFromPrintGiven = true;
                    while (ApplicationProfile.isControlFromPrintGiven)
                    {
                        Application.DoEvents();
                    }
                }
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "New Printing Procedure Step: " + currentStep + "for Printer Job:" + printedImages);
                switch (currentStep)
                {
                    case PrintProcedureSteps.B1:
                        // Each image starts with the status dialog: Continue asks for
                        // confirmation, Cancel ends the run, and any other answer goes to B3. This
                        // run never reads the printer buttons.
                        mMainForm.Invoke(new MethodInvoker(delegate()
                        {
                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                        VeldetroMessageTypes.PrintStatusMessage, "[" + ProfilePrintingJobs[currentLayerIndex].getLayerName + "]");

                            if (result == VeldetroMessageResult.ButtonContinue)
                            {
                                result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                               VeldetroMessageTypes.ConfirmContinuePrint);
                            }
                            if (result == VeldetroMessageResult.ButtonCancel)
                            {
                                currentStep = PrintProcedureSteps.B10;
                            }
                            else
                            {
                                currentStep = PrintProcedureSteps.B3;
                            }
                        }));
                        break;
                    case PrintProcedureSteps.B2:
                        if (currentLayerIndex < ProfilePrintingJobs.Count)
                        {
                            if (printedImages > 0)
                            {
                                currentStep = PrintProcedureSteps.B3;
                            }
                            else
                            {

                                mMainForm.Invoke(new MethodInvoker(delegate()
                                {
                                    // if there are more jobs, ask if there is another plate to print
                                    result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                   VeldetroMessageTypes.PauseResumePrint, "[" + ProfilePrintingJobs[currentLayerIndex].getLayerName + "]");
                                    if (result == VeldetroMessageResult.ButtonCancel)
                                    {
                                        currentStep = PrintProcedureSteps.B10;
                                    }
                                    else
                                    {
                                        currentStep = PrintProcedureSteps.B3;
                                    }
                                }));
                            }
                        }
                        else
                        {//else End the Process
                            currentStep = PrintProcedureSteps.B8;

                        }
                        break;
                    case PrintProcedureSteps.B3:
                        updateStatus("Sending Wake Up Call");
                        currentStep = PrintProcedureSteps.C3_1;
                        break;
                    case PrintProcedureSteps.C3_1:
                        updateStatus("Checking Printer Status");
                        if (!ApplicationProfile.mDummyMode)
                        {

                            // The status is read for every image. Before the first image the
                            // printer is deselected again after the read.
                            Printer.Instance.cmdSelect(true);
                            Printer.Instance.cmdRequestStatus();
                            status = Printer.Instance.cmdRequestStatus();

                            if (printedImages == 0)
                            {
                                Printer.Instance.cmdSelect(false);
                            }
                            if (isAnyStatusError(status))
                            {
                                updateStatus("");
                                currentStep = PrintProcedureSteps.B9;
                                stepAfterContinue = PrintProcedureSteps.C3_2;
                                // When there is an error, the controls are hidden before the
                                // interactive check runs.
                                hideControls();
                            }
                            else
                            {
                                currentStep = PrintProcedureSteps.C3_2;
                            }
                        }
                        else
                        {
                            currentStep = PrintProcedureSteps.C3_2;
                        }
                        break;
                    case PrintProcedureSteps.C3_2:
                        updateStatus("");
                        currentStep = PrintProcedureSteps.B5;
                        break;
                    case PrintProcedureSteps.B4:
                        mMainForm.Invoke(new MethodInvoker(delegate()
                        {
                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                          VeldetroMessageTypes.AskSelectHoleInBaseDesign);
                            if (result == VeldetroMessageResult.ButtonCancel)
                            {
                                currentStep = PrintProcedureSteps.B10;
                            }
                            else
                            {
                                Printer.Instance.cmdSelect(true);
                                currentStep = PrintProcedureSteps.B5;
                            }
                        }));

                        break;
                    case PrintProcedureSteps.B5:
                        updateStatus("Printing Layer " + (currentLayerIndex + 1) + " of " + ProfilePrintingJobs.Count + "...");
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Going to print layer " + currentLayerIndex);
                        currentStep = PrintProcedureSteps.C5;
                        break;
                    case PrintProcedureSteps.C5:
                        Printer.Instance.cmdSelect(true);
                            // printedImages picks the image for this pass, which is printed with
                            // the current layer's template, orientation and material.
                            List<PrinterCommand> layerCommands = renderPrintJob(ProfilePrintingJobs[currentLayerIndex],
                                ProfilePrintingJobs[currentLayerIndex].getLayerName, ProfilePrintingJobs[currentLayerIndex].getSOFTNESS,
                                printingJobs[printedImages],  
                                ProfilePrintingJobs[currentLayerIndex].getTemplate,
                                ProfilePrintingJobs[currentLayerIndex].getOrientation
                                );

                        if (layerCommands != null)
                        {
                            if (!ApplicationProfile.mDummyMode)
                            {
                                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Now going to generate print");
                                if (!Printer.Instance.generatePrint(layerCommands))
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Generate print returned false");
                                    currentStep = PrintProcedureSteps.B10;

                                }
                                else
                                {
                                    // A successful print is counted. The run returns to B1 for the
                                    // next image, or moves to B6 after the last one, for example
                                    // after the third of three images.
                                    printedImages++;
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Generate print returned true");

                                    if (printedImages == printingJobs.Count())
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "returning from printing thread");
                                        currentStep = PrintProcedureSteps.B6;
                                    }
                                    else
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "going for another print****" + printedImages);

                                        currentStep = PrintProcedureSteps.B1;
                                    }
                                    break;
                                }

                                if (Printer.Instance.bStopPrinting)
                                {
                                    Printer.Instance.cmdGoToHomePosition();
                                    Printer.Instance.cmdSelect(false);
                                    currentStep = PrintProcedureSteps.B10;
                                }
                                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print generation completed");
                                break;
                            }
                            else
                            {
                                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Generate dummy print returned false");
                                // In dummy mode the image is counted without printing, and the run
                                // takes the same choice between B1 and B6.
                                printedImages++;
                                if (printedImages == printingJobs.Count())
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "going for second print");

                                    currentStep = PrintProcedureSteps.B6;
                                }
                                else
                                {
                                    currentStep = PrintProcedureSteps.B1;
                                }
                                break;
                            }

                        }
                        currentStep = PrintProcedureSteps.B6;
                        break;

                    case PrintProcedureSteps.B6:
                        // Here B6 only advances the layer index and then always goes to B8.
                        currentLayerIndex++;
                        currentStep = PrintProcedureSteps.B8;
                        break;

               
                    case PrintProcedureSteps.B8:
                        // selected printer is deselected after print has completed
                         Printer.Instance.cmdSelect(false);

                        // The status text is cleared and the controls are hidden before the
                        // completion dialog appears.
                        updateStatus("");
                        hideControls();
                        mMainForm.Invoke(new MethodInvoker(delegate()
                        {
                            // if i'm done with all slides, ask the user if it's ok to finish off the actions...
                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                        VeldetroMessageTypes.PrintJobComplete);
                        }));

                        currentStep = PrintProcedureSteps.B10;
                        break;
                    case PrintProcedureSteps.B9:
                        if (mMainForm.InvokeRequired)
                        {
                            mMainForm.Invoke(new MethodInvoker(delegate()
                            {
                                // A failed check deselects the printer and ends the run. Unlike
                                // the main run, the head is not sent home here.
                                if (CheckErrorsBeforePrinting(status))
                                {
                                    currentStep = stepAfterContinue;
                                }
                                else
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Checking errors before printing returned false. Terminating printing.");
                                    Printer.Instance.cmdSelect(false);
                                    currentStep = PrintProcedureSteps.B10;
                                }
                            }));
                        }
                        break;
                    case PrintProcedureSteps.B10:
                        bExitLoop = true;
                        break;
                }
            }
            // At a normal end the in-progress flag is cleared and the UI is reset. An exception
            // does the same after showing its message, without sending the head home.
            ApplicationProfile.mPrintingInProgress = false;
            updateStatus("");
            hideControls();
            }
            catch (Exception ex)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Exception in print process: " + ex.ToString());
                ApplicationProfile.mPrintingInProgress = false;
                System.Windows.Forms.MessageBox.Show(ex.Message);
                updateStatus("");
                hideControls();
            }
        }
        /// <summary>
        /// the primary printing dispatcher function
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void printingThread(List<ProfilePrintingJob> profilePrintingJobs, int numOfPrintJobs, string csvData)
        {
            // Prints jobs driven by CSV data in groups. The list is cut into consecutive groups of
            // numOfPrintJobs layers, and each group replaces ProfilePrintingJobs and goes through
            // the same steps as the main run. After each group a dialog shows two CSV lines and
            // lets the user print the group again, go on, or cancel.
            try
            {
                PrintProcedureSteps currentStep = PrintProcedureSteps.B1;
                PrintProcedureSteps stepAfterContinue = PrintProcedureSteps.B10;

                int currentLayerIndex = 0;

                bool bExitLoop = false;

                VeldetroMessageResult result = new VeldetroMessageResult();
                AutoResponse status = new AutoResponse();

                Printer.Instance.bStopPrinting = false;
                PrintingStopped = false;

                List<PrinterCommand> CommandListFromXML = null;

                int NoOfPrints = 1;
                ApplicationProfile.isControlFromPrintRequested = false;
                ApplicationProfile.isControlFromPrintGiven = false;
                Printer.Instance.PrintingProgress += new PrintingProgressDelegate(Instance_PrintingProgress);
                Printer.Instance.PrinterStatusChanged += new PrinterStatusDelegate(Instance_PrinterStatusChanged);
                // Integer division gives the number of whole groups. Seven jobs with three per
                // print give 2 groups, jobs 0–2 and 3–5, and the seventh job is not printed. A
                // numOfPrintJobs of 0 throws DivideByZeroException, which the catch handles.
                int numOfPrints = profilePrintingJobs.Count / numOfPrintJobs;

                // steps is also changed inside the B1 and B8 handlers, including by the Invoke
                // delegate that captures the loop variable itself, so a group can be printed again
                // or the loop ended early.
                for (int steps = 0; steps < numOfPrints; steps++)
                {
                    ProfilePrintingJobs = null;
                    ProfilePrintingJobs = new List<ProfilePrintingJob>();

                    for (int i = steps * numOfPrintJobs; i < (steps + 1) * numOfPrintJobs; i++)
                    {

                        ProfilePrintingJobs.Add(profilePrintingJobs[i]);
                    }

                    // All per-run state is reset for each group, including the printer's stop flag
                    // but not PrintingStopped.
                    currentStep = PrintProcedureSteps.B1;
                    stepAfterContinue = PrintProcedureSteps.B10;
                    currentLayerIndex = 0;
                    bExitLoop = false;
                    result = new VeldetroMessageResult();
                    status = new AutoResponse();
                    Printer.Instance.bStopPrinting = false;
                    CommandListFromXML = null;
                    NoOfPrints = 1;
                    while (!bExitLoop)
                    {
                        if (ApplicationProfile.isControlFromPrintRequested)
                        {
                            ApplicationProfile.isControlFromPrintRequested = false;
                            ApplicationProfile.isControlFromPrintGiven = true;
                            while (ApplicationProfile.isControlFromPrintGiven)
                            {
                                Application.DoEvents();
                            }
                        }
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Printing Procedure Step: " + currentStep);
                        switch (currentStep)
                        {


                            case PrintProcedureSteps.B1:
                                // Unlike the main run, B1 here does not check PrintingStopped, and
                                // it waits for a button on every pass, not only for the first
                                // copy.
                                Printer.Instance.cmdSelect(true);
                                if (!ApplicationProfile.mDummyCompactMode)
                                {
                                    if (ApplicationProfile.mDummyMode
                                        || int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) != 3)
                                    {
                                        mMainForm.Invoke(new MethodInvoker(delegate()
                                        {
                                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                        VeldetroMessageTypes.PrintStatusMessage, "[" + ProfilePrintingJobs[currentLayerIndex].getLayerName + "]");

                                            if (result == VeldetroMessageResult.ButtonContinue)
                                            {
                                                result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                               VeldetroMessageTypes.ConfirmContinuePrint);
                                            }
                                            if (result == VeldetroMessageResult.ButtonCancel)
                                            {
                                                currentStep = PrintProcedureSteps.B10;
                                                if (!ApplicationProfile.mDummyMode)
                                                {
                                                    Printer.Instance.cmdGoToHomePosition();
                                                }
                                            }
                                            else
                                            {
                                                currentStep = PrintProcedureSteps.B3;
                                            }
                                        }));
                                        break;
                                    }
                                }

                                updateStatus("Waiting for user button");
                                ushort status1 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                if ((status1 & 0x01) == 1 && ((status1 >> 1) & 0x01) == 1)
                                {

                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Both print buttons pressed. So cancelling print");
                                    bExitLoop = true;
                                    if (!ApplicationProfile.mDummyMode)
                                    {
                                        Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                    }
                                }
                                else if ((status1 & 0x01) == 1)
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print button 2 pressed.");
                                    // Each poll that sees only this button lowers steps by one,
                                    // not below 0, while the step stays at B1. When the group
                                    // ends, the loop's increment reaches this or an earlier group
                                    // index again, so that group is loaded and printed again.
                                    if (steps != 0)
                                    {
                                        steps--;
                                    }
                                }
                                else if (((status1 >> 1) & 0x01) == 1)
                                {
                                    VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print button 1 pressed.");
                                    currentStep = PrintProcedureSteps.B3;
                                }
                                else
                                {
                                    currentStep = PrintProcedureSteps.B1;
                                }
                                break;
                            case PrintProcedureSteps.B3:
                                Printer.Instance.cmdSelect(true);
                                if (ApplicationProfile.mDummyCompactMode
                                    || (!ApplicationProfile.mDummyMode
                                    && int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) == 3))
                                {
                                    if (NoOfPrints == 1)
                                    {
                                        Printer.Instance.cmdEnablePartialHeadLift(ApplicationProfile.mPartialLiftEnabled);
                                        if (ApplicationProfile.mPartialLiftEnabled)
                                        {
                                            Printer.Instance.cmdSetLiftHeadLength((int)UnitConverterAPI.mmToDots(ApplicationProfile.mLiftHeadLength));
                                        }

                                        Printer.Instance.cmdEnableEdgeSensor(ApplicationProfile.mEdgeSensorEnabled);
                                        if (ApplicationProfile.mEdgeSensorEnabled)
                                        {
                                            Printer.Instance.cmdSetMaxObjectLength(ApplicationProfile.mMaxObjectLength);
                                            Printer.Instance.cmdSetMaxGapLength(ApplicationProfile.mMaxGapLength);
                                            Printer.Instance.cmdSetEdgeThreshold(ApplicationProfile.mEdgeThreshold);
                                            int status2 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                            if (((status2 >> 2) & 0x01) == 0)
                                            {
                                                Printer.Instance.cmdMoveToNextEdge();
                                            }

                                        }
                                    }
                                }
                                if (ApplicationProfile.mEdgeSensorEnabled)
                                {
                                    Printer.Instance.cmdSelect(true);
                                    // If bit 2 is still 0 after setup, no edge was found. The run
                                    // is marked as stopped, the error dialog is shown, and the
                                    // code below ends the loop.
                                    int status3 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                    if (((status3 >> 2) & 0x01) == 0)
                                    {
                                        PrintingStopped = true;
                                        // Printing doesn't start automatically if edge has not been detected
                                        mMainForm.Invoke(new MethodInvoker(delegate()
                                        {
                                            MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                            VeldetroMessageTypes.EdgeNotDetectedError);
                                        }));
                                    }
                                }
                                if (!PrintingStopped)
                                {
                                    updateStatus("Sending Wake Up Call");
                                    currentStep = PrintProcedureSteps.C3_1;
                                }
                                else
                                {
                                    bExitLoop = true;
                                    if (!ApplicationProfile.mDummyMode)
                                    {
                                        Printer.Instance.cmdGoToHomePosition();// return to home but not to reload :)
                                    }
                                }

                                break;

                            case PrintProcedureSteps.C3_1:
                                updateStatus("Checking Printer Status");
                                if (!ApplicationProfile.mDummyMode)
                                {
                                    // As in the main run, only the first copy reads a fresh
                                    // status.
                                    if (NoOfPrints == 1)
                                    {
                                        Printer.Instance.cmdSelect(true);
                                        Printer.Instance.cmdRequestStatus();
                                        status = Printer.Instance.cmdRequestStatus();
                                    }

                                    if (isAnyStatusError(status))
                                    {
                                        currentStep = PrintProcedureSteps.B9;
                                        stepAfterContinue = PrintProcedureSteps.C3_2;
                                        updateStatus("");
                                    }
                                    else
                                    {
                                        currentStep = PrintProcedureSteps.C3_2;
                                    }
                                }
                                else
                                {
                                    currentStep = PrintProcedureSteps.C3_2;
                                }
                                break;
                            case PrintProcedureSteps.C3_2:
                                updateStatus("Start");
                                currentStep = PrintProcedureSteps.B5;
                                // C3_2 here repeats the edge-sensor setup for the first copy and
                                // checks bit 2 once more. With no edge the head goes home, the
                                // group ends at B10, and an error dialog is shown.
                                if (ApplicationProfile.mDummyCompactMode
                                    || (!ApplicationProfile.mDummyMode
                                    && int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) == 3))
                                {
                                    if (ApplicationProfile.mEdgeSensorEnabled && NoOfPrints == 1)
                                    {
                                        Printer.Instance.cmdSelect(true);
                                        Printer.Instance.cmdEnableEdgeSensor(ApplicationProfile.mEdgeSensorEnabled);
                                        if (ApplicationProfile.mEdgeSensorEnabled)
                                        {
                                            Printer.Instance.cmdSetMaxObjectLength(ApplicationProfile.mMaxObjectLength);
                                            Printer.Instance.cmdSetMaxGapLength(ApplicationProfile.mMaxGapLength);
                                            Printer.Instance.cmdSetEdgeThreshold(ApplicationProfile.mEdgeThreshold);
                                            int status4 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);
                                            if (((status4 >> 2) & 0x01) == 0)
                                            {
                                                Printer.Instance.cmdMoveToNextEdge();
                                            }
                                        }
                                    }
                                }
                                if (ApplicationProfile.mEdgeSensorEnabled)
                                {
                                    Printer.Instance.cmdSelect(true);
                                    int status2 = Printer.Instance.cmdRequestParameter(RequestParameters.CMD_PRINTBUTTONS);

                                    if (((status2 >> 2) & 0x01) == 0)
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Stop printer");
                                        Printer.Instance.cmdGoToHomePosition();
                                        currentStep = PrintProcedureSteps.B10;
                                        mMainForm.Invoke(new MethodInvoker(delegate()
                                        {
                                            MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.EdgeNotDetectedError);
                                        }));
                                    }
                                }
                                break;

                            case PrintProcedureSteps.B5:
                                updateStatus("Printing Layer " + (currentLayerIndex + 1) + " of " + ProfilePrintingJobs.Count + "...");
                                VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Going to print layer " + currentLayerIndex);
                                currentStep = PrintProcedureSteps.C5;
                                break;
                            case PrintProcedureSteps.C5:

                                SOFTNESS SoftnessVar = ProfilePrintingJobs[currentLayerIndex].getSOFTNESS;

                                // Rendering happens only for the first copy, and the printer is
                                // selected only outside dummy mode.
                                if (NoOfPrints == 1)
                                {
                                    if (!ApplicationProfile.mDummyMode)
                                    {
                                        Printer.Instance.cmdSelect(true);
                                    }
                                    CommandListFromXML = renderPrintJob(ProfilePrintingJobs[currentLayerIndex].getLayerName,
                                    SoftnessVar, ProfilePrintingJobs[currentLayerIndex].getMaterial,
                                    ProfilePrintingJobs[currentLayerIndex].PrintingJobs,
                                    ProfilePrintingJobs[currentLayerIndex].getTemplate,
                                    ProfilePrintingJobs[currentLayerIndex].getOrientation
                                    );
                                }

                                printCommands(CommandListFromXML);
                                if (CommandListFromXML != null)
                                {
                                    if (!ApplicationProfile.mDummyMode)
                                    {
                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Now going to generate print");
                                        if (!Printer.Instance.generatePrint(CommandListFromXML))
                                        {
                                            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Generate print returned false");
                                            currentStep = PrintProcedureSteps.B10; 
                                            break;

                                        }
                                        if (Veldetro.PrintingComponent.Printer.Instance.bStopPrinting)
                                        {
                                            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Stop printer");
                                            Printer.Instance.cmdGoToHomePosition();
                                            currentStep = PrintProcedureSteps.B10;
                                        }


                                        VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleDebugMode, "Print generation completed");
                                        if (currentStep == PrintProcedureSteps.B10)
                                        {
                                            break;
                                        }
                                    }
                                    // Copies work as in the main run, but they return to B1, where
                                    // this run waits for a printer button or a dialog again.
                                    if (noOfCopies > 1 && NoOfPrints < noOfCopies)
                                    {
                                        NoOfPrints++;
                                        updateStatus("Going for print job: " + NoOfPrints);
                                        currentStep = PrintProcedureSteps.B1;
                                        if (!ApplicationProfile.mDummyCompactMode)
                                        {
                                            if (!ApplicationProfile.mDummyMode)
                                            {
                                                if (int.Parse(Printer.Instance.cmdGetVersion().Split(new char[] { '.' })[0]) != 3)
                                                {
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        if (ApplicationProfile.mEdgeSensorEnabled)
                                        {
                                            Printer.Instance.cmdSelect(true);
                                            Printer.Instance.cmdMoveToNextEdge();
                                        }
                                        break;
                                    }

                                }
                                currentStep = PrintProcedureSteps.B6;

                                break;

                            case PrintProcedureSteps.B6:
                                NoOfPrints = 1;
                                currentLayerIndex++;
                                if (currentLayerIndex < ProfilePrintingJobs.Count)
                                {
                                    // Here the remove-layer prompt appears for every new layer,
                                    // without comparing layer names.
                                    if (mMainForm.InvokeRequired)
                                    {
                                        mMainForm.Invoke(new MethodInvoker(delegate()
                                        {
                                            result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                           VeldetroMessageTypes.WantToRemoveLayer, ProfilePrintingJobs[currentLayerIndex].getLayerName);
                                            updateStatus("");
                                            if (result == VeldetroMessageResult.ButtonCancel)
                                            {
                                                currentStep = PrintProcedureSteps.B10;
                                                if (!ApplicationProfile.mDummyMode)
                                                {
                                                    Printer.Instance.cmdGoToHomePosition();
                                                }
                                            }
                                            else
                                            {
                                                currentStep = PrintProcedureSteps.B5;
                                            }
                                        }));
                                    }
                                    else
                                    {

                                        // When the code is already on the UI thread, the prompt
                                        // appears only if the run has not been stopped.
                                        if (!PrintingStopped)
                                        {
                                            {
                                                result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                           VeldetroMessageTypes.WantToRemoveLayer, ProfilePrintingJobs[currentLayerIndex].getLayerName);
                                                updateStatus("");
                                                if (result == VeldetroMessageResult.ButtonCancel)
                                                {
                                                    currentStep = PrintProcedureSteps.B10;
                                                    if (!ApplicationProfile.mDummyMode)
                                                    {
                                                        Printer.Instance.cmdGoToHomePosition();
                                                    }
                                                }
                                                else
                                                {
                                                    currentStep = PrintProcedureSteps.B5;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {//else End the Process
                                    currentStep = PrintProcedureSteps.B8;

                                }
                                break;
                            case PrintProcedureSteps.B8:
                                // Further utilities/action's after print job has completed.
                                mMainForm.Invoke(new MethodInvoker(delegate()
                                {
                                    // show the progress of the csv rows and let the user reprint or stop
                                    result = MessageSystemAPI.Instance.DisplayMessage(mMainForm, VeldetroMessageTypes.CsvPrintProgress,
                                        csvData.Split('\n')[steps] + '\n' + csvData.Split('\n')[steps + 1]);
                                    // The progress dialog shows CSV lines steps and steps + 1, so
                                    // group 0 shows the first two lines. Retry lowers steps so
                                    // that the loop's increment repeats this group. Cancel ends
                                    // the loop, sets steps to the last group so the for loop
                                    // finishes, and calls stopProcedure.
                                    if (result == VeldetroMessageResult.ButtonRetry)
                                    {
                                        steps--;
                                    }
                                    else if (result == VeldetroMessageResult.ButtonCancel)
                                    {
                                        bExitLoop = true;
                                        steps = numOfPrints - 1;
                                        stopProcedure();
                                    }
                                }));


                                // After the last group the head goes home and the completion
                                // dialog appears. Earlier groups just end their inner loop so that
                                // the next group can start.
                                if (steps == numOfPrints - 1)
                                {
                                    updateStatus("Printing Complete");
                                    if (!ApplicationProfile.mDummyMode)
                                    {
                                        Printer.Instance.cmdGoToHomePosition();
                                    }
                                    mMainForm.Invoke(new MethodInvoker(delegate()
                                    {
                                        // if i'm done with all slides, ask the user if it's ok to finish off the actions...
                                        result = MessageSystemAPI.Instance.DisplayMessage(mMainForm,
                                    VeldetroMessageTypes.PrintJobComplete);
                                        currentStep = PrintProcedureSteps.B10;
                                    }));

                                }
                                else
                                {
                                    currentStep = PrintProcedureSteps.B10;
                                }
                                
                                break;
                            case PrintProcedureSteps.B9:
                                if (mMainForm.InvokeRequired)
                                {
                                    mMainForm.Invoke(new MethodInvoker(delegate()
                                    {
                                        // A failed check ends this group at B10 without sending
                                        // the head home, and the next group still starts.
                                        if (CheckErrorsBeforePrinting(status))
                                        {
                                                currentStep = stepAfterContinue;
                                            

                                        }
                                        else
                                        {
                                            VeldetroLogger.Instance.AddMessageToLog(LogType.ConsoleErrorMode, "Checking errors before printing returned false. Terminating printing.");
                                            currentStep = PrintProcedureSteps.B10;
                                           
                                        }
                                    }));
                                }
                                break;
                            case PrintProcedureSteps.B10:
                                {
                                    bExitLoop = true;
                                    break;
                                }
                        }
                    }
                }
                // After all groups, the in-progress flag is cleared and the form is enabled again
                // on the UI thread.
                ApplicationProfile.mPrintingInProgress = false;

                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                    mMainForm.Enabled = true;
                    updateStatus("");
                    if (mMainForm != null)
                    {
                        if (mMainForm.navigatorObj != null)
                        {
                            if (mMainForm.navigatorObj.mFrmDesign != null)
                            {
                                mPrintFrmDesign.showControls(false);
                            }
                        }
                    }
                }));
                //OUTERMOST CATCH BLOCK
            }
            catch (Exception ex)
            {
                // On an exception the message is shown first, then stopProcedure runs, the head
                // goes home, the UI is reset and the printer is deselected, in that order.
                ApplicationProfile.mPrintingInProgress = false;
                System.Windows.Forms.MessageBox.Show(ex.Message);
                stopProcedure();
                if (!ApplicationProfile.mDummyMode)
                {
                    Printer.Instance.cmdGoToHomePosition();
                }
                mMainForm.Invoke(new MethodInvoker(delegate()
                {
                    mMainForm.Enabled = true;
                    updateStatus("");
                    if (mMainForm != null)
                    {
                        if (mMainForm.navigatorObj != null)
                        {
                            if (mMainForm.navigatorObj.mFrmDesign != null)
                            {
                                mPrintFrmDesign.showControls(false);
                            }
                        }
                    }
                }));
                if (!ApplicationProfile.mDummyMode)
                {
                    Printer.Instance.cmdSelect(false);
                }
            }
        }

        /// <summary>
        /// Names of the state machine steps. Each handler sets the next step itself, and the values
        /// are compared only for equality.
        /// </summary>
        private enum PrintProcedureSteps
        {
            B1,
            B2,
            B3,
            C3_1,
            C3_2,
            B4,
            B5,
            C5,
            B6,
            B7,
            C7,
            D7,
            B8,
            C8,
            B9,
            B10,
            B11,
            D11
        }
    }

}
