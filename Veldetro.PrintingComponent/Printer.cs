/*
 * Turns a printer backend singleton into blocking command methods. Most cmd methods send a request
 * to the backend and then wait on an AutoResetEvent. A reply handler stores the printer's answer
 * in a field and sets that event, and the method returns the field. Some handlers are attached
 * once when the single instance is created, and others are attached and removed around each call.
 * generatePrint walks a list of PrinterCommand objects in order and sends each one to the matching
 * cmd method, reporting progress and stopping on failure or when bStopPrinting is set. With
 * mDummyMode set, most methods return before touching the backend.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Linq;

using Veldetro.PrintingComponent.Commands;
using Veldetro.MessageSystem;
using Veldetro.Utility.UnitConverter;
using BraleZa;
using System.Runtime.InteropServices;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Singleton facade over PrinterBackend.Instance. Reply fields hold only the latest answer, and
    /// several methods share one wait handle, so calls that use the same handle should not overlap.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Written by both firmware-version handlers and returned by cmdGetVersion and
        /// cmdGetInterconnectVersion, so whichever reply arrived last is what either method
        /// returns.
        /// </summary>
        private string mReturnedVersion = "";
        /// <summary>
        /// Holds the reply bytes as BitConverter.ToString formats them, for example bytes 0x1A,0x2B
        /// become "1A-2B".
        /// </summary>
        private string mReturnedUniqueID = "";

        /// <summary>
        /// Set by Instance_CablibrationDataReceived. In dummy mode cmdCalibrationData returns this
        /// as it stands, which is false unless an earlier real reply set it.
        /// </summary>
        private bool mCalibrationDataSuccess = false;

        /// <summary>
        /// Public switch checked by the command methods; when true they skip the backend and return
        /// true, a default, or the current value of their result field.
        /// </summary>
        public bool mDummyMode = false;

        /// <summary>
        /// Receives completion as a whole percent from 0 to 100. It is raised after each command in
        /// generatePrint, and only when a handler is attached.
        /// </summary>
        public event PrintingProgressDelegate PrintingProgress;
        /// <summary>
        /// Receives human-readable stage text before each command in generatePrint; it is not
        /// raised when no handler is attached.
        /// </summary>
        public event PrinterStatusDelegate PrinterStatusChanged;

        /// <summary>
        /// An AutoResetEvent releases one WaitOne per Set and then clears itself. A Set that
        /// arrives before anyone waits stays pending until the next WaitOne, which is why many
        /// methods call Reset just before sending their request.
        /// </summary>
        AutoResetEvent mAutoResponseWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mFirmwareVersionWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mUniqueIDWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mFirmwareUpdateWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mTorqueForceWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mWriteParameterWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mSetStepSizeWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mGetStepSizeWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mRequestLogsWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mDotsFailedWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mPrinterStatisticsWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mMoveWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Released by either the success-log or the error-log handler, both attached in Instance,
        /// so cmdSendData resumes on whichever printer log arrives first.
        /// </summary>
        AutoResetEvent mSendDataWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mMaxSpeedWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mBurnTimeWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mCalibrationDataWaitHandle = new AutoResetEvent(false);

        /// <summary>
        /// Set by both Instance_CablibrationReceived and the permanently attached
        /// Instance_SetTorqueOffsetDataReceived, so a torque-offset reply also releases a waiting
        /// cmdCalibrate.
        /// </summary>
        AutoResetEvent mCalibrationWaitHandle = new AutoResetEvent(false);

        /// <summary>
        /// Waited on by cmdRequestParameter, which generatePrint also calls before each data send
        /// to log the torque value.
        /// </summary>
        AutoResetEvent mRequestParameterWaitHandle = new AutoResetEvent(false);

        AutoResetEvent mReadCalibrationTorqueWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mCalculateCalibrationTorqueWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mSetFoilMotorPWNWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mGetErrorBufferWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mTorueOffsetWaitHandle = new AutoResetEvent(false);
        AutoResetEvent mMoveToNextEdgeWaitHandle = new AutoResetEvent(false);

        /// <summary>
        /// Replaced on every AutoResponse event, requested or not; cmdRequestStatus returns
        /// whatever value is here when its wait ends.
        /// </summary>
        private AutoResponse mPrinterStatus;
        private Statistics mPrinterStatistics;

        private bool mTorqueOffset = false;

        // To find dots failed
        private int mNumberOfDotsFailed;
        // To update firmware
        private bool mReturnedUpdateFirmwareResult;
        // To know the status of move
        private ushort mReturnedX = 0;
        /// <summary>
        /// Written by the head-position handler. cmdMove only logs these values next to the
        /// requested target and does not compare them.
        /// </summary>
        private ushort mReturnedY = 0;
        // To know the status of torqueforce
        private ushort mReturnedZ;
        /// <summary>
        /// Stored from the torque-force reply. cmdSetTorqueForce judges success by the HeadError
        /// bit of a fresh status request, not by these values.
        /// </summary>
        private byte mReturnedTorque;
        // To know the status of setstepsize
        private bool mReturnedStepSizeFlag;
        // To know the status of getstepsize
        private StepSizes mReturnedGetStepSize;
        // To know the status of request parameter
        private ushort mReturnedParameter;

        /// <summary>
        /// The following result fields are filled by their reply handlers. In dummy mode the
        /// matching methods return whatever value the field already holds, initially the type
        /// default.
        /// </summary>
        private bool mReturnedReadCalibrationTorque;
        private bool mReturnedCalculateCalibrationTorque;
        private bool mReturnedSetFoilMotorPWMSuccess;
        private byte mReturnedMoveToNextEdgeSuccess;
        private DetailedError mReturnedErrorBuffer;
        /// <summary>
        /// Public stop flag read by generatePrint before each command and again after progress is
        /// reported; StopPrinting does not change it.
        /// </summary>
        public bool bStopPrinting = false;
        /// <summary>
        /// Connected is true when the printer is Physically Connected on the Com Port
        /// </summary>
        public bool Connected
        {
            get
            {
                // Reflects only the backend's connection state; no request is sent to the printer.
                return PrinterBackend.Instance.Connected;
            }
        }
        /// <summary>
        /// Loops until Printer is connected
        /// </summary>
        /// <returns></returns>
        public bool LoopUntilOnline()
        {
            // Re-checks the backend on each pass. A RETRY while still disconnected, or any result
            // other than RETRY or CANCEL, simply loops and prompts again.
            while (!PrinterBackend.Instance.Connected)
            {
                // Log the message
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "UniFoilPrinter not connected");

                // Blocks on a modal prompt each pass, so the loop advances only when the user
                // answers.
                VeldetroMessageResult res = MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.PROMPT_NO_UNIFOIL_PRINTER_RETRY_CANCEL);
                if (res == VeldetroMessageResult.RETRY)
                {
                    // Returns as soon as a RETRY finds the port connected, without waiting for the
                    // while condition.
                    if (PrinterBackend.Instance.Connected)
                    {
                        return true;
                    }
                }
                else if (res == VeldetroMessageResult.CANCEL)
                {
                    // CANCEL is the only way out while disconnected; the caller gets false.
                    return false;
                }
                // Pumps pending window messages so the UI stays responsive between prompts.
                Application.DoEvents();
            }
            // Reached when the printer was already connected on entry, or became connected during
            // a pass that did not return.
            return true;
        }

        #region Private Constructor
        /// <summary>
        /// Private Constructor
        /// </summary>
        private Printer() { }
        #endregion

        #region Singleton instance
        /// <summary>
        /// Created on the first read of Instance; every later read returns the same object.
        /// </summary>
        private static Printer mPrintGenerator;
        /// <summary>
        /// Singleton instance of PrintGenerator.
        /// </summary>
        public static Printer Instance
        {
            get
            {
                // The block runs only when the instance is created, so the handlers below are
                // attached exactly once and stay attached to the backend for the life of the
                // process.
                if (mPrintGenerator == null)
                {
                    // The constructor does nothing, so the instance is usable as soon as the
                    // subscriptions below are in place.
                    mPrintGenerator = new Printer();
                    // Register events from Printer Backend
                    PrinterBackend.Instance.SuccessLogReceived += new PrinterBackend.SuccessLogEvent(mPrintGenerator.Instance_SuccessLogReceived);
                    // Gives cmdSetTorqueForce its reply without a per-call subscription.
                    PrinterBackend.Instance.SetTorqueForceDataReceived += new PrinterBackend.SetTorqueForceDataEvent(mPrintGenerator.Instance_SetTorqueForceDataReceived);
                    // Event for SetTorqueOffset
                    PrinterBackend.Instance.SetTorqueOffsetDataReceived += new PrinterBackend.BooleanDataEvent(mPrintGenerator.Instance_SetTorqueOffsetDataReceived);
                    // One shared reply event for every parameter setter that waits on
                    // mWriteParameterWaitHandle: burn alpha and center, torque offset, head lift,
                    // edge sensor, lengths, threshold and R-value.
                    PrinterBackend.Instance.WriteParameterReceived += new PrinterBackend.BooleanDataEvent(mPrintGenerator.Instance_WriteParameterReceived);
                    // Gives cmdMove its reply; StopPrinting clears any pending signal from it.
                    PrinterBackend.Instance.HeadPositionDataReceived += new PrinterBackend.HeadPositionDataEvent(mPrintGenerator.Instance_HeadPositionDataReceived);
                    // Feeds cmdRequestStatus and therefore isOnline and the HeadError checks in
                    // the setters.
                    PrinterBackend.Instance.AutoResponseReceived += new PrinterBackend.AutoResponseEvent(mPrintGenerator.Instance_AutoResponseReceived);
                    // Together with the success-log subscription above, this releases the wait at
                    // the end of cmdSendData.
                    PrinterBackend.Instance.ErrorLogReceived += new PrinterBackend.ErrorLogEvent(mPrintGenerator.Instance_ErrorLogReceived);
                    PrinterBackend.Instance.StatisticsReceived += new PrinterBackend.StatisticsEvent(mPrintGenerator.Instance_StatisticsReceived);
                    // The burn-time and max-speed handlers only show a message box on failure; the
                    // matching cmd methods do not wait on their handles.
                    PrinterBackend.Instance.SetBurnTimeReplyReceived += new PrinterBackend.BooleanDataEvent(mPrintGenerator.Instance_SetBurnTimeReplyReceived);
                    PrinterBackend.Instance.SetMaxSpeedCompleted += new PrinterBackend.BooleanDataEvent(mPrintGenerator.Instance_SetMaxSpeedCompleted);


                }
                // Reached on every access; the subscriptions above are not repeated.
                return mPrintGenerator;
            }
        }

        /// <summary>
        /// WriteParameterReceived - BurnAlpha / BurnCenter / TorqueOffset - bResult is true if both mandatory bits 5&4 of Auto bits are not set to 00 (ie, False)
        /// </summary>
        /// <param name="bResult"></param>
        private void Instance_WriteParameterReceived(bool bResult)
        {
            // Only a true result releases the waiting setter. A false reply is ignored, so the
            // setter waits out its 60-second timeout and returns false.
            if (bResult == true)
            {
                mWriteParameterWaitHandle.Set();
            }
        }

        #endregion

        #region Status Members
        /// <summary>
        /// Online means both connected and reporting the Online bit in a fresh status reply.
        /// </summary>
        public bool isOnline()
        {
            if (PrinterBackend.Instance.Connected)
            {
                // Sends a status request and blocks until a reply arrives. It is skipped when
                // disconnected, so an unplugged printer returns false at once.
                AutoResponse PrintStats = cmdRequestStatus();

                if (PrintStats.AutoStatus1.Online)
                    return true;
            }
            return false; // Assumed Offline
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the job commands in order. It returns false on the first failed step, on a declined
        /// prompt, or when stop is found before a command. It returns true when the list finishes
        /// or when stop is found after a command.
        /// </summary>
        public bool generatePrint(List<PrinterCommand> lstCommands)
        {
            // Holds the target of the most recent MoveCommand; it is only read inside that branch.
            Point currentPos;

            // Counts commands started, so after the third of eight commands progress is (3/8)*100
            // = 37.5, truncated to 37.
            int cmpltCount = 0;

            foreach (PrinterCommand command in lstCommands)
            {
                cmpltCount++;

                // A stop found before a command begins makes the job report failure.
                if (bStopPrinting)
                    return false;

                // The `is` chain picks the first matching command type; a command matching none of
                // them is skipped but still counts toward progress.
                if (command is BurnAlphaCommand)
                {
                    // PrinterStatusChanged is raised only when a handler is attached.
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Pre-heating the printer head now...");
                    // A pre-heat failure means either no write reply within 60 s or a HeadError in
                    // the following status; both abort the whole job.
                    if (!cmdSetBurnAlpha(((BurnAlphaCommand)command).getBurnAlpha()))
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.V_TCP_IP_ERROR, "cmdSetBurnAlpha returned false");
                        MessageBox.Show("Pre-heat error before going to print.", "Pre-heating Error");
                        return false;
                    }
                }
                else if (command is BurnCenterCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Pre-heating the printer head now..");
                    // Same abort rule as burn alpha, through the same shared write-parameter wait
                    // handle.
                    if (!cmdSetBurnCenter(((BurnCenterCommand)command).getBurnCenter()))
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.V_TCP_IP_ERROR, "cmdSetBurnCenter returned false");
                        MessageBox.Show("Pre-heat error before going to print.", "Pre-heating Error");
                        return false;
                    }
                }
                else if (command is BurnTimeCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Adjusting printer settings...");
                    // Burn time and speed return no result, so they cannot stop the job; a failed
                    // reply only shows a message box from the handler.
                    cmdSetBurnTime(((BurnTimeCommand)command).getBurnTime());
                }
                else if (command is PrintSpeedCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Adjusting printer settings...");
                    cmdSetMaxSpeed(((PrintSpeedCommand)command).getPrintSpeed());
                }
                else if (command is MoveCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Moving to printing position...");
                    // The Point coordinates are in the units cmdMove expects; the casts below keep
                    // the low 16 bits, so -1 becomes 65535 in the default unchecked context.
                    currentPos = ((MoveCommand)command).getPosition();
                    // A move ends the job when no head-position reply arrives within 60 s; the
                    // reported position is not checked here.
                    if (!cmdMove((ushort)currentPos.X, (ushort)currentPos.Y))
                    {
                        return false;
                    }
                }
                else if (command is TorqueForceCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Moving printhead down to print...");

                    // Move to CmdTorqueForce
                    if (!cmdSetTorqueForce(((TorqueForceCommand)command).getTorque()))
                    {
                        // Logged before any recovery step, so the log records the failure even if
                        // the error-buffer request that follows blocks.
                        VeldetroLogger.Instance.AddMessageToLog(LogType.V_TCP_IP_ERROR, "CmdTorqueForce returned false");

                        // Send the lift head to sleep in case some timeout occurs when trying for torqueforce and head failing, so that head does not burn white lines accross the workpiece.
                        cmdSelect(true);

                        // To get errorBuffer in case Torqueforce fails
                        DetailedError errBuffer = cmdGetErrorBuffer();
                        // Builds one line per error flag that is true, replacing underscores in
                        // each key with spaces. For example, entries {"A_B": true, "C_D": false,
                        // "E_F": true} give "A B" and "E F" on two lines.
                        string errorString = "";
                        // When the buffer is null or no flag is true, errorString stays empty and
                        // the prompt below is shown without detail text.
                        if (errBuffer != null && errBuffer.getDictionary().ContainsValue(true))
                        {
                            // ElementAt walks the dictionary in its enumeration order, so the
                            // lines follow the order in which the dictionary yields its entries.
                            for (int i = 0; i < errBuffer.getDictionary().Count; i++)
                            {
                                if (errBuffer.getDictionary().ElementAt(i).Value)
                                {
                                    // Puts a newline before every entry except the first, so there
                                    // is no leading or trailing line break.
                                    if (!string.IsNullOrEmpty(errorString))
                                        errorString += "\n";
                                    errorString += errBuffer.getDictionary().ElementAt(i).Key.Replace('_', ' ');
                                }
                            }
                        }
                        // The detail string is passed to the prompt before the job is abandoned.
                        MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.PROMPT_HEAD_TORQUEFORCE_ERROR, errorString);

                        return false;
                    }
                }
                else if (command is SendDataCommand)
                {
                    if (PrinterStatusChanged != null) PrinterStatusChanged("Printing printjob image...");

                    // Instance is this same object, so this selects peripheral device 1 before the
                    // data is sent.
                    Instance.cmdSelect(true);
                    // cmdRequestParameter blocks until the torque parameter reply arrives, so the
                    // data send does not start before it.
                    VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Torque value before printing the data is: " + Instance.cmdRequestParameter(RequestParameters.Torque));

                    // Collect unused object ot make sure
                    GC.Collect();

                    // Only BufferEmptyException is handled here; any other exception from the send
                    // leaves generatePrint.
                    try
                    {
                        // Print Data
                        if (!cmdSendData(((SendDataCommand)command).getData(), ((SendDataCommand)command).getNumberOfLines()))
                        {
                            // cmdSendData returns false when the backend's Print call fails, after
                            // it has already sent the head home.
                            return false; // Assumed 'Cancel'
                        }
                    }
                    catch (BufferEmptyException)
                    {
                        // When stop was already requested, the exception is swallowed with no
                        // prompt, and the check after progress then ends the job with true.
                        if (bStopPrinting == false)
                        {
                            VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Print buffer got empty. Timeout, please use a faster computer.");

                            // Yes moves on to the next command, with the current data chunk
                            // counted as done; No aborts the job.
                            if (MessageBox.Show("Printer buffer got empty. Please use a faster computer for this version. (Next version will enhance speed). Do you want to continue printing next chunk?", "Print Buffer Empty", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }

                }

                if (PrintingProgress != null)
                {
                    // The cast to double avoids integer division, which would show 0 until the
                    // last command.
                    PrintingProgress((int)(((double)cmpltCount / lstCommands.Count) * 100));
                }

                // A stop raised while a command was running ends the job after that command, but
                // reports true, unlike the check at the top of the loop.
                if (bStopPrinting)
                    return true;
            }


            // Reached when every command has run without a failure or a stop.
            return true;
        }

        /// <summary>
        /// Sets the head position to home.
        /// </summary>
        public bool cmdGoToHomePosition()
        {
            // Clears the torque force first, and that result is ignored, so the move runs even if
            // the torque request failed or timed out.
            this.cmdSetTorqueForce(0);
            // The home coordinates are given in millimetres and converted to dots; the method's
            // result is the move's result.
            return this.cmdMove((ushort)UnitConverterAPI.mmToDots(705), (ushort)UnitConverterAPI.mmToDots(355));
        }

        public List<ErrorLog> cmdRequestLogs()
        {
            // Cleared first so that dummy mode returns null, not logs from an earlier call.
            mReturnedLogs = null;

            if (mDummyMode) return mReturnedLogs;

            // The handler is attached only for this call. Removing it with a new delegate works
            // because delegates compare equal when their target and method match.
            PrinterBackend.Instance.LogsReceived += new PrinterBackend.LogsEvent(Instance_LogsReceived);
            PrinterBackend.Instance.RequestLog();

            // Waits with no timeout, so the call blocks until the printer sends its logs.
            mRequestLogsWaitHandle.WaitOne();

            PrinterBackend.Instance.LogsReceived -= new PrinterBackend.LogsEvent(Instance_LogsReceived);

            // Each received entry is copied to the application log before the list is returned.
            foreach (ErrorLog log in mReturnedLogs)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Log Received: " + log.getStringDescription());
            }

            return mReturnedLogs;
        }

        public int cmdGetNumberOfDotsFailed()
        {
            // Dummy mode returns the count from the last real reply, 0 if there was none.
            if (mDummyMode) return mNumberOfDotsFailed;
            PrinterBackend.Instance.DotDetectionReceived += new PrinterBackend.DataReceivedEvent(Instance_DotDectecionReceived);

            PrinterBackend.Instance.DotDetection();
            // Waits with no timeout. The handler recounts from zero on each reply, so the value
            // never carries over between calls.
            mDotsFailedWaitHandle.WaitOne();
            PrinterBackend.Instance.DotDetectionReceived -= new PrinterBackend.DataReceivedEvent(Instance_DotDectecionReceived);
            return mNumberOfDotsFailed;
        }

        public bool cmdSetStepSize(byte MotorNo, ushort StepSize)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set Step Size value " + StepSize + "For Motor no" + MotorNo + " waiting now");

            if (mDummyMode) return true;

            PrinterBackend.Instance.SetStepSizeDataReceived += new PrinterBackend.SetStepSizeDataEvent(Instance_SetStepSizeDataReceived);
            // Clears any stale signal so that only a reply to this request ends the wait.
            mSetStepSizeWaitHandle.Reset();
            PrinterBackend.Instance.SetStepSize(MotorNo, StepSize);

            // Gives up after 60 000 ms and reports failure instead of the reply flag.
            if (mSetStepSizeWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting Step Size value, reply received.");

            PrinterBackend.Instance.SetStepSizeDataReceived -= new PrinterBackend.SetStepSizeDataEvent(Instance_SetStepSizeDataReceived);

            // The printer's own success flag, stored by Instance_SetStepSizeDataReceived.
            return mReturnedStepSizeFlag;
        }

        public StepSizes cmdGetStepSize()
        {
            // Each axis is preset to 500. This value is returned as-is in dummy mode or when no
            // reply arrives within 60 s.
            mReturnedGetStepSize.xStepSize = 500;
            mReturnedGetStepSize.yStepSize = 500;
            mReturnedGetStepSize.zStepSize = 500;

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent get Step Size value " + " waiting now");

            if (mDummyMode) return mReturnedGetStepSize;

            PrinterBackend.Instance.GetStepSizeDataReceived += new PrinterBackend.GetStepSizeDataEvent(Instance_GetStepSizeDataReceived);
            mGetStepSizeWaitHandle.Reset();
            PrinterBackend.Instance.GetStepSize();
            // On a timeout the defaults above are returned, so callers cannot tell a timeout from
            // a real reply of 500 on every axis.
            if (mGetStepSizeWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return mReturnedGetStepSize;
            }
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for Getting Step Size value, reply received.");

            PrinterBackend.Instance.GetStepSizeDataReceived -= new PrinterBackend.GetStepSizeDataEvent(Instance_GetStepSizeDataReceived);

            // Holds the three axis values copied in by Instance_GetStepSizeDataReceived.
            return mReturnedGetStepSize;
        }

        /// <summary>
        /// Uses the handler attached in Instance, so there is no per-call subscribe or unsubscribe.
        /// </summary>
        public bool cmdSetTorqueForce(byte torque)
        {

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set torque force value " + torque + " waiting now");

            if (mDummyMode) return true;

            // Drops a reply left over from an earlier request before sending this one.
            mTorqueForceWaitHandle.Reset();
            PrinterBackend.Instance.SetTorqueForce(torque);

            // No torque-force reply within 60 s counts as failure.
            if (mTorqueForceWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque force value, reply received.");

            // A reply alone is not enough; a fresh status request must also show no head error,
            // which adds a second blocking round trip.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque force value, reply received.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used by isOnline and by every setter's HeadError check; dummy mode returns a new default
        /// AutoResponse.
        /// </summary>
        public AutoResponse cmdRequestStatus()
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Command for request status sent waiting for reply");

            if (mDummyMode) return new AutoResponse();

            // No Reset comes first, so an AutoResponse received since the last wait, requested or
            // not, leaves the handle set, and the wait below ends at once with that status.
            PrinterBackend.Instance.RequestStatus();

            // Waits with no timeout for the next AutoResponse event.
            mAutoResponseWaitHandle.WaitOne();

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Autoresponse received, wait ends: " + mPrinterStatus.ToString());
            return mPrinterStatus;
        }

        public Statistics cmdRequestPrinterStatistics()
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sending request to get printer statistics. Waiting for reply");

            if (mDummyMode) return new Statistics();

            // Clears a pending signal so the wait below ends only on a statistics reply that
            // arrives after this point.
            mPrinterStatisticsWaitHandle.Reset();
            PrinterBackend.Instance.RequestStatistics();

            // Waits with no timeout.
            mPrinterStatisticsWaitHandle.WaitOne();

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Printer statistics received, wait ends: " + mPrinterStatistics.ToString());
            return mPrinterStatistics;
        }

        /// <summary>
        /// Sends device 1 for true and device 0 for false. It does not wait for a reply, so it
        /// returns true whenever it is called.
        /// </summary>
        public bool cmdSelect(bool bWakeup)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sending Command to Select printhead to:" + bWakeup);

            if (mDummyMode) return true;

            if (bWakeup == true)
            {
                PrinterBackend.Instance.SelectPeripheralDevice(1);
            }
            else
            {
                PrinterBackend.Instance.SelectPeripheralDevice(0);
            }
            return true;
        }

        public bool cmdMove(ushort x, ushort y)
        {
            // Unlike the other commands, dummy mode returns here before anything is logged.
            if (mDummyMode) return true;

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sending Command to move printhead to (" + x + "," + y + ")");

            // Clears a head-position signal left from an earlier move; StopPrinting does the same.
            mMoveWaitHandle.Reset();
            PrinterBackend.Instance.SetHeadPosition(x, y);

            // Any head-position reply within 60 s counts as success, wherever the head reports it
            // ended up.
            if (mMoveWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends reply received. We expected it to move to (" + x + ", " + y + ") actually moved to (" + mReturnedX + ", " + mReturnedY + ") ");

            return true;
        }

        /// <summary>
        /// Fire-and-forget: there is no result and no wait on a reply; failure is shown only by the
        /// handler's message box.
        /// </summary>
        public void cmdSetBurnTime(ushort burntime)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set burn time value " + burntime + " waiting for reply");

            if (mDummyMode) return;

            PrinterBackend.Instance.SetBurnTime(burntime);
            // A fixed 100 ms pause before returning, so the next command is not sent at once; the
            // log line below does not mean a reply was seen.
            Thread.Sleep(100);
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Set Burn Time wait ends reply received");
        }

        /// <summary>
        /// Same fire-and-forget pattern as cmdSetBurnTime, with a fixed 100 ms pause.
        /// </summary>
        public void cmdSetMaxSpeed(byte speed)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set max speed value " + speed + " waiting now");

            if (mDummyMode) return;

            PrinterBackend.Instance.SetMaxSpeed(speed);
            Thread.Sleep(100);
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Set max speed wait ends, reply received");
        }

        /// <summary>
        /// Packs the dot lines into one buffer after a 5-byte header, sends it, restores process
        /// priority, then blocks until a success or error log arrives.
        /// </summary>
        public bool cmdSendData(byte[][] data, ushort numberOfDotlines)
        {
            bool res = true;
            if (mDummyMode) return res;

            // Each dot line takes 96 bytes after the header, so 200 lines need 200*96+5 = 19205
            // bytes.
            byte[] dt = new byte[numberOfDotlines * 96 + 5];
            // The first three header bytes are fixed values; the next two carry the line count.
            dt[0] = 27; dt[1] = 42; dt[2] = 33;

            // GetBytes returns the ushort in machine byte order; on a little-endian machine jnk[1]
            // is the high byte.
            byte[] jnk = BitConverter.GetBytes(numberOfDotlines);

            // Stores the count high byte first, for example 300 = 0x012C gives 0x01 then 0x2C.
            dt[3] = jnk[1]; dt[4] = jnk[0];

            // data must have at least numberOfDotlines rows, each at least 96 bytes long, or
            // indexing or Array.Copy throws; bytes past 96 in a row are ignored.
            for (int i = 0; i < numberOfDotlines; i++)
            {
                Array.Copy(data[i], 0, dt, 5 + (i * 96), 96);
            }

            // Saves the current priority class so it can be restored after the send.
            ProcessPriorityClass prCls = Process.GetCurrentProcess().PriorityClass;
            // The process runs at RealTime priority only for the duration of the backend Print
            // call.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;

            // On a failed send the job result becomes false, and the head is sent home through
            // torque 0 and a move.
            if (!PrinterBackend.Instance.Print(numberOfDotlines, dt))
            {
                res = false;
                this.cmdGoToHomePosition();
            }

            // Restores the saved priority whether the send succeeded or not.
            Process.GetCurrentProcess().PriorityClass = prCls;

            // Waits with no timeout for the success-log or error-log handler, even after a failed
            // send.
            mSendDataWaitHandle.WaitOne();

            return res;
        }

        public string cmdGetVersion()
        {
            // Reset first so dummy mode and log lines show an empty version, not one left over
            // from an earlier call.
            mReturnedVersion = "";

            if (mDummyMode)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Firmware version:");
                return mReturnedVersion;
            }

            // The same backend request also serves cmdGetInterconnectVersion; only the attached
            // handler decides which part of the reply is kept.
            PrinterBackend.Instance.FirmwareVersionDataReceived += new PrinterBackend.FirmwareVersionDataEvent(Instance_FirmwareVersionHeadSizeDataReceived);
            PrinterBackend.Instance.RequestFirmwareVersionandHeadsize();
            // Waits with no timeout. Both version methods share this handle and field, so their
            // calls must not overlap.
            mFirmwareVersionWaitHandle.WaitOne();
            PrinterBackend.Instance.FirmwareVersionDataReceived -= new PrinterBackend.FirmwareVersionDataEvent(Instance_FirmwareVersionHeadSizeDataReceived);

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Firmware version: " + mReturnedVersion);
            // Formatted as major.minor with a two-digit minor, for example 3 and 7 give "3.07".
            return mReturnedVersion;
        }

        public ushort cmdRequestParameter(RequestParameters parameterType)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Parameter value requested, waiting for reply. Paramter: " + parameterType.ToString());

            // Dummy mode returns the last received parameter value, whatever parameter it was for.
            if (mDummyMode) return mReturnedParameter;

            PrinterBackend.Instance.RequestParameterReceived += new PrinterBackend.RequestParameterEvent(Instance_RequestParameterReceived);
            PrinterBackend.Instance.RequestParameter(parameterType);
            // Waits with no timeout; the handler stores only the value and ignores which parameter
            // the reply names.
            mRequestParameterWaitHandle.WaitOne();
            PrinterBackend.Instance.RequestParameterReceived -= new PrinterBackend.RequestParameterEvent(Instance_RequestParameterReceived);

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Parameter value received - Parameter: " + parameterType.ToString() + ", Value: " + mReturnedParameter.ToString());

            return mReturnedParameter;
        }

        public string cmdGetUniqueId()
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Get unique ID");
            PrinterBackend.Instance.UniqueIDReceived += new PrinterBackend.DataReceivedEvent(Instance_UniqueIDReceived);

            if (mDummyMode) return mReturnedUniqueID;

            // Clears a stale signal so only a reply to this request ends the wait.
            mUniqueIDWaitHandle.Reset();
            PrinterBackend.Instance.UniqueID();
            // Waits with no timeout.
            mUniqueIDWaitHandle.WaitOne();
            PrinterBackend.Instance.UniqueIDReceived -= new PrinterBackend.DataReceivedEvent(Instance_UniqueIDReceived);
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Unique ID received: " + mReturnedUniqueID);

            return mReturnedUniqueID;
        }

        /// <summary>
        /// Feeds the foil for the given time and waits until the feed is done.
        /// </summary>
        /// <param name="milliseconds"></param>
        public void cmdFeedFoil(short milliseconds)
        {
            // Dummy mode skips the backend but still sleeps below, so timing matches a real feed.
            if (mDummyMode == false)
            {
                PrinterBackend.Instance.FeedFoil(milliseconds);
            }

            // We have to wait for 'HeadStepper_Complete'. So, assuming max time needed is 'milliseconds' + 10ms diff.
            Thread.Sleep(milliseconds + 10);
        }

        /// <summary>
        /// Performs Torque Offset calibration
        /// </summary>
        public void cmdCalibrate()
        {
            // Dummy mode returns before subscribing or sending anything.
            if (mDummyMode) return;
            PrinterBackend.Instance.CablibrationReceived += new PrinterBackend.CalibrationReceivedEvent(Instance_CablibrationReceived);
            // Clears a signal left by an earlier calibration or torque-offset reply.
            mCalibrationWaitHandle.Reset();
            PrinterBackend.Instance.Calibrate();
            mCalibrationWaitHandle.WaitOne();   // This wait will make sure that this function will wait until the appropriate response comes from the printer.
            PrinterBackend.Instance.CablibrationReceived -= new PrinterBackend.CalibrationReceivedEvent(Instance_CablibrationReceived);
        }

        public bool cmdCalibrationData(ushort expectedX, ushort expectedY, ushort actualX, ushort actualY)
        {
            // Dummy mode returns the last stored result, false at start.
            if (mDummyMode) return mCalibrationDataSuccess;
            PrinterBackend.Instance.CablibrationDataReceived += new PrinterBackend.BooleanDataEvent(Instance_CablibrationDataReceived);
            // No Reset comes first, so a reply left from an earlier call can end the wait below at
            // once.
            PrinterBackend.Instance.CalibrationData(expectedX, expectedY, actualX, actualY);
            mCalibrationDataWaitHandle.WaitOne();   // This wait will make sure that this function will wait until the appropriate response comes from the printer.
            PrinterBackend.Instance.CablibrationDataReceived -= new PrinterBackend.BooleanDataEvent(Instance_CablibrationDataReceived);
            return mCalibrationDataSuccess;
        }

        /// <summary>
        /// This function is used to get the interconnect version...
        /// </summary>
        /// <returns></returns>
        public string cmdGetInterconnectVersion()
        {
            // Dummy mode returns whatever version text the shared field holds, which may come from
            // cmdGetVersion.
            if (mDummyMode) return mReturnedVersion;
            
            // Attaches the handler that keeps the third reply byte instead of major and minor.
            PrinterBackend.Instance.FirmwareVersionDataReceived += new PrinterBackend.FirmwareVersionDataEvent(Instance_FirmwareVersionInterconnectDataReceived);
            PrinterBackend.Instance.RequestFirmwareVersionandHeadsize();
            // Waits with no timeout on the handle shared with cmdGetVersion.
            mFirmwareVersionWaitHandle.WaitOne();
            PrinterBackend.Instance.FirmwareVersionDataReceived -= new PrinterBackend.FirmwareVersionDataEvent(Instance_FirmwareVersionInterconnectDataReceived);
            return mReturnedVersion;
        }

        /// <summary>
        /// Each of the calibration and error-buffer commands below attaches its handler, sends,
        /// waits without timeout or Reset, then detaches and returns the stored result.
        /// </summary>
        public bool cmdReadCalibrationTorque(byte zTorqueValue)
        {
            // Dummy mode returns the last stored result.
            if (mDummyMode) return mReturnedReadCalibrationTorque;
            PrinterBackend.Instance.ReadCalibrationTorqueCompleted += new PrinterBackend.BooleanDataEvent(Instance_ReadCalibrationTorqueCompleted);
            PrinterBackend.Instance.ReadCalibrationTorque(zTorqueValue);
            mReadCalibrationTorqueWaitHandle.WaitOne();
            PrinterBackend.Instance.ReadCalibrationTorqueCompleted -= new PrinterBackend.BooleanDataEvent(Instance_ReadCalibrationTorqueCompleted);
            return mReturnedReadCalibrationTorque;
        }

        /// <summary>
        /// The four byte arguments are passed to the backend unchanged.
        /// </summary>
        public bool cmdCalculateCalibrationTorque(byte x1, byte y1, byte x2, byte y2)
        {
            if (mDummyMode) return mReturnedCalculateCalibrationTorque;
            PrinterBackend.Instance.CalculateCalibrationTorqueCompleted += new PrinterBackend.BooleanDataEvent(Instance_CalculateCalibrationTorqueCompleted);
            PrinterBackend.Instance.CalculateCalibrationTorque(x1, y1, x2, y2);
            mCalculateCalibrationTorqueWaitHandle.WaitOne();
            PrinterBackend.Instance.CalculateCalibrationTorqueCompleted -= new PrinterBackend.BooleanDataEvent(Instance_CalculateCalibrationTorqueCompleted);
            return mReturnedCalculateCalibrationTorque;
        }

        /// <summary>
        /// The byte value is passed to the backend unchanged; the result is the printer's success
        /// flag.
        /// </summary>
        public bool cmdSetFoilMotorPWM(byte tmpPwmValue)
        {
            if (mDummyMode) return mReturnedSetFoilMotorPWMSuccess;
            PrinterBackend.Instance.SetFoilMotorPWNCompleted += new PrinterBackend.BooleanDataEvent(Instance_SetFoilMotorPWMCompleted);
            PrinterBackend.Instance.SetFoilMotorPWM(tmpPwmValue);
            mSetFoilMotorPWNWaitHandle.WaitOne();
            PrinterBackend.Instance.SetFoilMotorPWNCompleted -= new PrinterBackend.BooleanDataEvent(Instance_SetFoilMotorPWMCompleted);
            return mReturnedSetFoilMotorPWMSuccess;
        }

        /// <summary>
        /// Dummy mode returns the last stored buffer, null if none was received; generatePrint
        /// checks for null before reading it.
        /// </summary>
        public DetailedError cmdGetErrorBuffer()
        {
            if (mDummyMode) return mReturnedErrorBuffer;
            PrinterBackend.Instance.ErrorBufferReceieved += new PrinterBackend.ErrorBufferEvent(Instance_ErrorBufferReceieved);
            PrinterBackend.Instance.GetErrorBuffer();
            mGetErrorBufferWaitHandle.WaitOne();
            PrinterBackend.Instance.ErrorBufferReceieved -= new PrinterBackend.ErrorBufferEvent(Instance_ErrorBufferReceieved);
            return mReturnedErrorBuffer;
        }

        /// <summary>
        /// Blocks with no timeout until the backend reports the update result.
        /// </summary>
        public bool cmdUpdateFirmware(string tmpFilePath)
        {
            // Dummy mode returns the last stored result, false at start.
            if (mDummyMode) return mReturnedUpdateFirmwareResult;
            PrinterBackend.Instance.FirmwareUpdated += new PrinterBackend.BooleanDataEvent(Instance_FirmwareUpdated);
            PrinterBackend.Instance.FirmwareUpdate(tmpFilePath);
            mFirmwareUpdateWaitHandle.WaitOne();
            PrinterBackend.Instance.FirmwareUpdated -= new PrinterBackend.BooleanDataEvent(Instance_FirmwareUpdated);

            // We need to reconnect after firmware update is done, so that we can start talking through usbComm
            if (mReturnedUpdateFirmwareResult == true)
            {
                // The backend is re-initialized only after a successful update; a failed update
                // leaves the connection as it was.
                PrinterBackend.Instance.InitializePrinter();
            }
            return mReturnedUpdateFirmwareResult;
        }


        #endregion
        #region Eventhandlers
        private void Instance_FirmwareUpdated(bool bResult)
        {
            // The result is stored before Set, so the waiting caller reads the new value.
            mReturnedUpdateFirmwareResult = bResult;
            mFirmwareUpdateWaitHandle.Set();
        }

        private void Instance_UniqueIDReceived(byte[] status)
        {
            // BitConverter.ToString writes each byte as two hex digits joined by dashes.
            mReturnedUniqueID = BitConverter.ToString(status);
            mUniqueIDWaitHandle.Set();
        }
        /// <summary>
        /// Like the other handlers below, it stores the result before Set so the released caller
        /// reads the new value.
        /// </summary>
        private void Instance_CalculateCalibrationTorqueCompleted(bool bResult)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Calculate Calibration Torque Completed Success = " + bResult);
            mReturnedCalculateCalibrationTorque = bResult;
            mCalculateCalibrationTorqueWaitHandle.Set();
        }
        private void Instance_ReadCalibrationTorqueCompleted(bool bResult)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Read Calibration Torque Completed Success = " + bResult);
            mReturnedReadCalibrationTorque = bResult;
            mReadCalibrationTorqueWaitHandle.Set();
        }

        /// <summary>
        /// Shared with cmdRequestLogs, which clears it to null before each request.
        /// </summary>
        List<ErrorLog> mReturnedLogs;
        private void Instance_LogsReceived(List<ErrorLog> printerLogs)
        {
            // The count is logged with no space before the text that follows.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, printerLogs.Count + "Logs received");
            mReturnedLogs = printerLogs;
            mRequestLogsWaitHandle.Set();
        }

        // To get the number of dots failed
        private void Instance_DotDectecionReceived(byte[] status)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Dot detection received");
            // The count is rebuilt from zero on each reply.
            mNumberOfDotsFailed = 0;
            // Counts every set bit in every byte, for example {0x05, 0x80} gives 2 + 1 = 3.
            for (int i = 0; i < status.Length; ++i)
            {
                for (int j = 0; j < 8; ++j)
                {
                    // Masks bit 7-j and shifts it down so the test compares 0 or 1.
                    if (((status[i] & (1 << (7 - j))) >> (7 - j)) == 1)
                    {
                        mNumberOfDotsFailed++;
                    }
                }
            }

            // Set after counting, so the caller never reads a partial count.
            mDotsFailedWaitHandle.Set();
        }

        // To get the status of setstepsize
        private void Instance_SetStepSizeDataReceived(bool n)
        {
            // The printer's success flag is returned by cmdSetStepSize.
            mReturnedStepSizeFlag = n;
            mSetStepSizeWaitHandle.Set();
        }

        // To get the status of getstepsize
        private void Instance_GetStepSizeDataReceived(ushort x, ushort y, ushort z)
        {
            // The three axis values overwrite the defaults preset in cmdGetStepSize.
            mReturnedGetStepSize.xStepSize = x;
            mReturnedGetStepSize.yStepSize = y;
            mReturnedGetStepSize.zStepSize = z;
            mGetStepSizeWaitHandle.Set();
        }

        // To find the status of torqueforce
        private void Instance_SetTorqueForceDataReceived(ushort depth, byte torque)
        {
            // Attached once in Instance, so every torque-force reply lands here and sets the
            // handle.
            mReturnedZ = depth;
            mReturnedTorque = torque;
            mTorqueForceWaitHandle.Set();
        }

        // Call back for latest autoresponse sent from printer.
        private void Instance_AutoResponseReceived(AutoResponse tmpAutoResponse)
        {
            // Each status reply overwrites the previous one, whichever request caused it.
            this.mPrinterStatus = tmpAutoResponse;
            // Released even with no caller waiting; the signal then stays pending for the next
            // cmdRequestStatus.
            this.mAutoResponseWaitHandle.Set();
        }

        // Call back for Statistics sent from printer as reply to Statistics request
        private void Instance_StatisticsReceived(Statistics tmpPrinterStatistics)
        {
            // Stored before Set so cmdRequestPrinterStatistics reads the new statistics.
            this.mPrinterStatistics = tmpPrinterStatistics;
            this.mPrinterStatisticsWaitHandle.Set();
        }

        private void Instance_HeadPositionDataReceived(ushort x, ushort y)
        {
            // Only logged by cmdMove; kept until the next head-position reply.
            mReturnedX = x;
            mReturnedY = y;
            mMoveWaitHandle.Set();
        }

        /// <summary>
        /// Shows a message box on failure; the handle is set either way.
        /// </summary>
        private void Instance_SetBurnTimeReplyReceived(bool bResult)
        {
            if (bResult == false)
            {
                MessageBox.Show("Set BurnTime failed");
            }
            mBurnTimeWaitHandle.Set();
        }

        /// <summary>
        /// Shows a message box on failure; the handle is set either way.
        /// </summary>
        private void Instance_SetMaxSpeedCompleted(bool bResult)
        {
            if (bResult == false)
            {
                MessageBox.Show("Set Max Printing speed failed");
            }
            mMaxSpeedWaitHandle.Set();
        }

        // To listen to success return type
        private void Instance_SuccessLogReceived(Log printerSuccessLog)
        {
            // A success log releases cmdSendData; the torque minimum and maximum are only logged.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Success Logs received");
            // To get the torque values
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "After print graphical image command torque values are TorqueMin=" + printerSuccessLog.TorgueMin + " and TorqueMax=" + printerSuccessLog.TorgueMax);
            mSendDataWaitHandle.Set();
        }

        // To listen to error return type
        private void Instance_ErrorLogReceived(ErrorLog printerErrorLog)
        {
            // An error log also releases cmdSendData; cmdSendData's result does not reflect it.
            VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Error log received: " + printerErrorLog.getStringDescription());
            mSendDataWaitHandle.Set();
        }

        // For FirmwareVersion
        private void Instance_FirmwareVersionHeadSizeDataReceived(byte majorVersion, byte minorVersion, byte headSize)
        {
            // The "00" format pads the minor number to two digits; headSize is ignored.
            mReturnedVersion = majorVersion.ToString() + "." + minorVersion.ToString("00");
            mFirmwareVersionWaitHandle.Set();
        }

        // For RequestParameter
        private void Instance_RequestParameterReceived(RequestParameters requestParameter, ushort data)
        {
            // The parameter type in the reply is not checked against the one requested.
            mReturnedParameter = data;
            mRequestParameterWaitHandle.Set();
        }

        // For Torque Offset
        private void Instance_CablibrationReceived()
        {
            // The reply carries no data; it only ends the calibration wait.
            mCalibrationWaitHandle.Set();
        }

        private void Instance_CablibrationDataReceived(bool bResult)
        {
            // Stored before Set so cmdCalibrationData returns the new result.
            mCalibrationDataSuccess = bResult;
            mCalibrationDataWaitHandle.Set();
        }

        // To find the status of Torque offset
        private void Instance_SetTorqueOffsetDataReceived(bool bResult)
        {
            // Releases the calibration handle, not the write-parameter handle that
            // cmdSetTorqueOffset waits on.
            mTorqueOffset = bResult;
            mCalibrationWaitHandle.Set();
        }

        private void Instance_FirmwareVersionInterconnectDataReceived(byte majorVersion, byte minorVersion, byte interconnectVersion)
        {
            // Keeps only the third byte as plain digits, for example 4 gives "4"; major and minor
            // are ignored.
            mReturnedVersion = interconnectVersion.ToString();
            mFirmwareVersionWaitHandle.Set();
        }

        private void Instance_SetFoilMotorPWMCompleted(bool bResult)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Set FoilMotorPWM Success = " + bResult);
            // Stored before Set so cmdSetFoilMotorPWM returns the new flag.
            mReturnedSetFoilMotorPWMSuccess = bResult;
            mSetFoilMotorPWNWaitHandle.Set();
        }

        private void Instance_MoveToNextEdgeCompleted(byte bResult)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Move to next edge success = " + bResult);
            // The result byte is returned unchanged by cmdMoveToNextEdge.
            mReturnedMoveToNextEdgeSuccess = bResult;
            mMoveToNextEdgeWaitHandle.Set();
        }

        private void Instance_ErrorBufferReceieved(DetailedError argDetailedError)
        {
            // Stored before Set so cmdGetErrorBuffer returns the new buffer.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "ErrorBuffer received: " + argDetailedError.ToString());
            mReturnedErrorBuffer = argDetailedError;
            mGetErrorBufferWaitHandle.Set();
        }

        #endregion

        /// <summary>
        /// Tells the backend to stop and clears any pending head-position signal, so a later
        /// cmdMove waits for a fresh reply; bStopPrinting is left to the caller.
        /// </summary>
        public void StopPrinting()
        {
            PrinterBackend.Instance.StopPrinting();
            mMoveWaitHandle.Reset();
        }

        public void Stop()
        {
            // Passes straight through to the backend with no wait.
            PrinterBackend.Instance.Stop();
        }

        // This function is to be called to Initialize the connection again.
        public bool InitializeConnection()
        {
            // Returns the backend's result unchanged.
            return PrinterBackend.Instance.InitializeConnection();
        }

        /// <summary>
        /// Setter pattern shared by the methods below: clear the write-parameter handle, send, wait
        /// up to 60 s for a true reply, then fail if a fresh status shows a head error.
        /// </summary>
        public bool cmdSetBurnAlpha(ushort alpha)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set Burn Aplha (Pre Heating) value " + alpha + " waiting now");

            if (mDummyMode) return true;

            // All these setters share mWriteParameterWaitHandle, so only one may be in flight at a
            // time.
            mWriteParameterWaitHandle.Reset();
            PrinterBackend.Instance.SetBurnAlpha(alpha);

            // A false reply never sets the handle, so it shows up here as a timeout.
            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting Burn Alpha value, reply received.");

            // Adds a second blocking round trip for the status check.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque offset value, reply received.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as cmdSetBurnAlpha; generatePrint uses it for BurnCenterCommand.
        /// </summary>
        public bool cmdSetBurnCenter(ushort Center)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set Burn Center (Pre Heating) value " + Center + " waiting now");

            if (mDummyMode) return true;

            // Clears a write reply left by an earlier setter.
            mWriteParameterWaitHandle.Reset();
            PrinterBackend.Instance.SetBurnCenter(Center);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting Burn Center value, reply received.");

            // A head error after a valid reply still counts as failure.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque offset value, reply received.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Its reply arrives through the shared write-parameter event; the separate torque-offset
        /// event goes to the calibration handle instead.
        /// </summary>
        public bool cmdSetTorqueOffset(short torque)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set torque force value " + torque + " waiting now");

            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();
            PrinterBackend.Instance.SetTorqueOffset(torque);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque offset value, reply received.");

            // Success needs both the write reply and a clear HeadError bit.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting torque offset value, reply received.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the End Sensor for Lift Head Partial By ON (0x01) /OFF (0x00)
        /// </summary>
        /// <param name="enable">True for Enable, False for Disable (Most cases only Enable set)</param>
        /// <returns></returns>

        public bool cmdEnablePartialHeadLift(bool enable)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent enable / disable partial lift: " + enable + " waiting now");

            // Dummy mode reports success without sending anything.
            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();

            //Sends 0x01 for Partial By ON (Enable) and 0x00 for OFF (Disable)
            PrinterBackend.Instance.EnablePartialHeadLift(enable == true ? (ushort)1 : (ushort)0);

            // Same 60-second limit as the other setters.
            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for enabling / disabling partial head lift, reply received.");

            // A head error reported after the write still makes the method return false.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for enabling / disabling partial head lift, reply received.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// sets headLength for Lift Head Partial. This is switched ON / OFF using cmdEnablePartialHeadLift
        /// </summary>
        /// <param name="headLength"></param>
        /// <returns></returns>
        public bool cmdSetLiftHeadLength(int headLength)
        {
            // The value is logged as given, before the cast below.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent head length value: " + headLength + " waiting now");

            if (mDummyMode) return true;

            mWriteParameterWaitHandle.Reset();
            // The int is cast to ushort, keeping the low 16 bits, so 70000 is sent as 4464.
            PrinterBackend.Instance.cmdSetHeadLength((ushort)headLength);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting head length value, reply received.");

            // Success needs both the write reply and a clear HeadError bit.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting head length value, reply received.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// enables edge detection - sets EEPROM
        /// set to 01 for ON and 00 for OFF
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool cmdEnableEdgeSensor(bool enable)
        {
            // Logs the requested state before the dummy-mode check.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent enable / disable edge sensor: " + enable + " waiting now");

            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();

            // Sends 1 for enable and 0 for disable.
            PrinterBackend.Instance.EnableEdgeSensor(enable == true ? (ushort)1 : (ushort)0);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for enabling / disabling edge sensor, reply received.");

            // A head error reported after the write still makes the method return false.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for enabling / disabling edge sensor, reply received.");
                return false;
            }
            return true;
        }

        public bool cmdSetMaxObjectLength(int objectLength)
        {
            // Logs the requested length before the dummy-mode check.
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent max object length value: " + objectLength + " waiting now");

            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();

            // The cast keeps the low 16 bits of the int.
            PrinterBackend.Instance.cmdSetMaxObjectLength((ushort)objectLength);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting max object length value, reply received.");

            // Success needs both the write reply and a clear HeadError bit.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting max object length value, reply received.");
                return false;
            }
            return true;
        }

        public bool cmdSetMaxGapLength(int gapLength)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent max gap length value: " + gapLength + " waiting now");

            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();

            // The cast keeps the low 16 bits of the int.
            PrinterBackend.Instance.cmdSetMaxGapLength((ushort)gapLength);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting max gap length value, reply received.");

            // A head error reported after the write still makes the method return false.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting max gap length value, reply received.");
                return false;
            }
            return true;
        }

        public bool cmdSetEdgeThreshold(int edgeThreshold)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent edge threshold value: " + edgeThreshold + " waiting now");

            if (mDummyMode) return true;

            // Clears any earlier write reply before sending.
            mWriteParameterWaitHandle.Reset();

            // The cast keeps the low 16 bits of the int.
            PrinterBackend.Instance.cmdSetEdgeThreshold((ushort)edgeThreshold);

            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return false;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting edge threshold value, reply received.");

            // Success needs both the write reply and a clear HeadError bit.
            if (cmdRequestStatus().AutoStatus1.HeadError)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting edge threshold value, reply received.");
                return false;
            }
            return true;
        }

        public byte cmdMoveToNextEdge()
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent move to next edge request waiting now");

            // Dummy mode returns the last stored result byte, 0 at start.
            if (mDummyMode) return mReturnedMoveToNextEdgeSuccess;

            // Attached only for this call and removed once the reply has arrived.
            PrinterBackend.Instance.MoveToNextEdgeCompleted += new PrinterBackend.MoveToNextEdgeDataEvent(Instance_MoveToNextEdgeCompleted);

            PrinterBackend.Instance.MoveToNextEdge();

            // Waits with no timeout and no earlier Reset.
            mMoveToNextEdgeWaitHandle.WaitOne();

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Move to next edge wait ends, reply received");

            PrinterBackend.Instance.MoveToNextEdgeCompleted -= new PrinterBackend.MoveToNextEdgeDataEvent(Instance_MoveToNextEdgeCompleted);

            // The byte is passed back unchanged, and its meaning is left to the caller.
            return mReturnedMoveToNextEdgeSuccess;
        }

        /// <summary>
        /// The only write-parameter setter with no result. A timeout is logged, and there is no
        /// head-error check.
        /// </summary>
        public void cmdSetRValue(int rValue)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Sent set R-value; " + rValue + " waiting now");

            if (mDummyMode) return;

            mWriteParameterWaitHandle.Reset();

            // The cast keeps the low 16 bits of the int.
            PrinterBackend.Instance.cmdSetRValue((ushort)rValue);

            // After 60 s without a true reply the method just returns, so the caller cannot tell
            // success from timeout.
            if (mWriteParameterWaitHandle.WaitOne(60000) == false)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.V_TIMEOUT, "Waiting timed out.");
                return;
            }

            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Wait ends for setting R-value, reply received.");
        }
    }
}
