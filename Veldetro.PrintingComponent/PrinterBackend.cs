/*
 * Sends printer commands as short byte frames, mostly prefixed with 27 (ESC) or 29 (GS), through
 * the UniprinterDevice singleton, and turns the printer's replies back into typed events.
 * DeviceHandler_DataReceived decodes every frame that starts with 0x02 0x80 by the command id at
 * bytes 4 and 5, raises the matching event, and then passes the raw frame to DataReceived. Print
 * streams image data in chunks and is paced by auto status frames (id 0x10 0x04): the receive
 * handler writes them into the shared autoResponse field and signals autoResponsePulse, which
 * Print waits on before each refill. InitializeConnection must run first, because until it
 * subscribes to the device no reply is decoded and no event here is raised. Multi-frame log
 * replies build up in the logs field until the frame carrying the last item arrives.
 */
namespace Veldetro.PrintingComponent
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using SolnoLix;

    using BraleZa;
    using Veldetro.MessageSystem;
    using System.Windows.Forms;

    /// <summary>
    /// Handles all the communication with the printer.
    /// </summary>
    public class PrinterBackend
    {
        /// <summary>
        /// Collects ErrorLog entries across several log reply frames (id 0x1B 0x6C) until the frame
        /// whose item number equals the record count arrives. The list is then handed to
        /// LogsReceived and set to null so the next request starts with a new list; a single error
        /// log frame (id 0x1B 0x2A) also appends to it and flushes it.
        /// </summary>
        List<ErrorLog> logs;
        /// <summary>
        /// Backing field for the Instance property; the constructor is private, so this holds the
        /// only instance the class creates.
        /// </summary>
        private static PrinterBackend printer;

        /// <summary>
        /// delegate to inform the user if usb device is connected and detected
        /// and if not shows the message that usb device is not detected.
        /// </summary>
        private USBDeviceDetectionDelegate usbDeviceDetectionHandler;
        /// <summary>
        /// When this has subscribers, communication errors are passed to them as the user-facing
        /// text and no message box is shown.
        /// </summary>
        private UsbCommunicationErrorDelegate usbCommunicationErrorHandler;
        /// <summary>
        /// True while Print is between its first write and its finally block; it makes the receive
        /// handler decode auto status frames even when nobody subscribes to AutoResponseReceived,
        /// so Print still gets its pulses.
        /// </summary>
        private bool printing;
        /// <summary>
        /// Latest decoded auto status. The receive handler writes its fields under lock(this) and
        /// then signals autoResponsePulse; Print reads it after each signal and passes it to
        /// CheckErrorsDuringPrinting.
        /// </summary>
        private AutoResponse autoResponse;

        /// <summary>
        /// Event is fired when printer is connected and disconnected.
        /// </summary>
        public event USBDeviceDetectionDelegate USBDeviceDetectionEvent
        {
            // The accessors store subscribers in the private delegate field so
            // Instance_UsbDeviceDetectionEvent can do its own homing and logging on attach before
            // forwarding the event.
            add
            {
                this.usbDeviceDetectionHandler += value;
            }
            remove
            {
                this.usbDeviceDetectionHandler -= value;
            }
        }

        /// <summary>
        /// Event is fired when a communication error occurs between hardware and software.
        /// </summary>
        public event UsbCommunicationErrorDelegate UsbCommunicationError
        {
            add
            {
                this.usbCommunicationErrorHandler += value;
            }
            remove
            {
                this.usbCommunicationErrorHandler -= value;
            }
        }        

        /// <summary>
        /// The instance is created on first access and reused afterwards.
        /// </summary>
        public static PrinterBackend Instance
        {
            get
            {
                if (printer == null)
                {
                    printer = new PrinterBackend();
                }
                return printer;
            }
        }

        /// <summary>
        /// Returns false when printing must stop: a head error, a raised head or a print buffer
        /// overflow, each of which also logs and informs the user. Any other flagged condition only
        /// adds one to the matching counter in errorCounter and returns true, so Print keeps going
        /// and reports the totals when it ends.
        /// </summary>
        public bool CheckErrorsDuringPrinting(AutoResponse autoResponse, ref PrintErrorCounter errorCounter)
        {
            // The head error is tested first, so when several fatal flags are set in the same
            // status only the head error message appears.
            if (autoResponse.AutoStatus1.HeadError == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Head error encountered during printing. Terminating Printing.");
                // Selects the printer and reads its detailed error buffer through
                // Printer.Instance. If the call returns null, the message below is shown with
                // empty detail text.
                Printer.Instance.cmdSelect(true);
                DetailedError detailErrors = Printer.Instance.cmdGetErrorBuffer();
                string result = "";
                if (detailErrors != null)
                {
                    if (detailErrors.getDictionary().ContainsValue(true))
                    {
                        // Joins the keys whose value is true, one per line, with underscores
                        // turned into spaces. For example, entries A_B=true, C=false, D_E=true
                        // give "A B\nD E".
                        for (int count = 0; count < detailErrors.getDictionary().Count; count++)
                        {
                            var each = detailErrors.getDictionary().ElementAt(count);
                            if (each.Value == true)
                            {
                                if (!String.IsNullOrEmpty(result))
                                    result += "\n";
                                result += detailErrors.getDictionary().ElementAt(count).Key.Replace('_', ' ');
                            }
                        }
                    }
                }

                MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.HeadErrorDuringPrinting, result);
                return false;
            }
            // Bit 6 of the first status byte; raising the head ends the print with a plain message
            // box.
            if (autoResponse.AutoStatus1.HeadPositionUp == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Head position up (head raised) during printing. Terminating printing.");
                MessageBox.Show("Printer head was raised during printing.", "Printer head raised during printing");
                return false;
            }
            // Command, illegal command, foil motor, torque sensor, USB timeout and motor-disabled
            // conditions are counted but do not stop printing; Print logs each nonzero count in
            // its finally block.
            if (autoResponse.AutoStatus2.CommandError == true)
            {
                errorCounter.CommandErrorCounter++;
            }
            if (autoResponse.AutoStatus2.IllegalPrintCommand == true)
            {
                errorCounter.IllegalCommandCounter++;
            }
            if (autoResponse.AutoStatus2.FoilMotorError == true)
            {
                errorCounter.FoilMotorErrorCounter++;
            }
            // Overflow is fatal and is reported to the user before the torque sensor and USB
            // timeout flags are checked.
            if (autoResponse.AutoStatus2.PrintBufferOverFlown == true)
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Print Buffer Overflow during printing. Terminating Printing.");
                MessageBox.Show("Print buffer over flown occurred during printing. Some of the print areas might be partially printed, please use a faster computer to ensure correct printing.", "Printer Buffer Empty");
                return false;
            }
            if (autoResponse.AutoStatus2.TorqueSensorError == true)
            {
                errorCounter.TorqueSensorErrorCounter++;
            }
            if (autoResponse.AutoStatus3.UsbInRequestTimeout == true)
            {
                errorCounter.UsbInTimeoutErrorCounter++;
            }
            // This condition is counted when the flag is false, unlike the others, which are
            // counted when their flag is true.
            if (autoResponse.AutoStatus3.FoilMotorEnabled == false)
            {
                errorCounter.MotorEnabledErrorCounter++;
            }

            return true;
        }

        /// <summary>
        /// Event is fired when device is attached or detached.
        /// When the device is attached, the printer is homed and its statistics are logged.
        /// </summary>
        /// <param name="DevConnected">is true if the device is attached</param>
        void Instance_UsbDeviceDetectionEvent(bool DevConnected)
        {
            // On attach the printer is selected, sent to its home position and asked for
            // statistics, then deselected, and the statistics are written to the trace log.
            if (DevConnected)
            {
                Printer.Instance.cmdSelect(true);
                Printer.Instance.cmdGoToHomePosition();
                Statistics stats = Printer.Instance.cmdRequestPrinterStatistics();
                Printer.Instance.cmdSelect(false);
                // The statistics object is used without a null check, so this line depends on
                // cmdRequestPrinterStatistics returning an object.
                string temp = "Number of PowerUps=" + stats.NumberOfPowerUps
                    + ", Online Hours=" + stats.OnlineHours
                    + ", Printing Sessions=" + stats.PrintingSessions
                    + ", Printing Sessions Success=" + stats.PrintingSessionsSuccess
                    + ", Head Down Errors=" + stats.HeadDownErrors
                    + ", Length Printed=" + stats.LengthPrinted
                    + ", Flash Log Errors=" + stats.FlashLogErrors;
                VeldetroLogger.Instance.AddMessageToLog(LogType.Trace, temp);

            }
            // Subscribers are told about both attach and detach, and on attach only after the
            // homing and statistics steps above have finished.
            if (this.usbDeviceDetectionHandler != null)
            {
                this.usbDeviceDetectionHandler(DevConnected);
            }
        }

        /// <summary>
        /// Reads the connection state straight from the USB device every time; nothing is cached
        /// here.
        /// </summary>
        public bool Connected
        {
            get
            {
                return UniprinterDevice.Instance.Connected;
            }
        }

        /// <summary>
        /// delegate used for error buffer event.
        /// </summary>
        /// <param name="argDetailedError"></param>
        public delegate void ErrorBufferEvent(DetailedError argDetailedError);

        /// <summary>
        /// this delegate is a generic delegate to which can be called
        /// various events to parse the received data.
        /// </summary>
        /// <param name="status">byte array logged by the printer</param>
        public delegate void DataReceivedEvent(byte[] status);
        /// <summary>
        /// Used by AutoResponseReceived, which is raised once for each decoded auto status frame.
        /// </summary>
        public delegate void AutoResponseEvent(AutoResponse autoResponse);
        public delegate void BooleanDataEvent(bool bResult);
        /// <summary>
        /// delegate used for status event.
        /// </summary>
        /// <param name="PrinterStatus">post parsing status of the printer</param>
        public delegate void StatusEvent(PrinterStatus printerStatus);

        public delegate void LogsEvent(List<ErrorLog> printerLogs);

        /// <summary>
        /// delegate used for error log event.
        /// </summary>
        /// <param name="printerErrorLog">Collection of erro logs</param>
        public delegate void ErrorLogEvent(ErrorLog printerErrorLog);

        /// <summary>
        /// delegate used for success log event.
        /// </summary>
        /// <param name="printerSuccessLog"></param>
        public delegate void SuccessLogEvent(Log printerSuccessLog);

        /// <summary>
        /// delegate used for statistics event.
        /// </summary>
        /// <param name="printerStatistics">Colection of statistics</param>
        public delegate void StatisticsEvent(Statistics printerStatistics);

        /// <summary>
        /// Receives the number of dot lines Print actually wrote, which can be fewer than requested
        /// if printing stopped early.
        /// </summary>
        public delegate void PrintCommandCompletedEvent(int totalLinesSent);

        public delegate void CalibrationReceivedEvent();
        public delegate void HeadPositionDataEvent(ushort x, ushort y);
        public delegate void SetTorqueForceDataEvent(ushort depth, byte torque);
        public delegate void SetStepSizeDataEvent(bool n);
        public delegate void GetStepSizeDataEvent(ushort x, ushort y, ushort z);
        public delegate void FirmwareVersionDataEvent(byte majorVersion, byte minorVersion, byte headSize);
        public delegate void RequestParameterEvent(RequestParameters requestParameter, ushort data);

        /// <summary>
        /// Carries the whole received buffer and the length the device reported for it.
        /// </summary>
        public delegate void RawDataReceivedEvent(byte[] status, uint length);

        /// <summary>
        /// A delegate to handler the event that gets called when the
        /// printer is done responding to the Log delete command.
        /// </summary>
        public delegate void UpdateLogEvent();

        public delegate void MoveToNextEdgeDataEvent(byte result);

        /// <summary>
        /// Event that gets called when the error buffer is received from the printer
        /// </summary>
        public event ErrorBufferEvent ErrorBufferReceieved;

        /// <summary>
        /// Event that gets called when the printer returns the value that we try to write on the printer.
        /// </summary>
        public event BooleanDataEvent WriteParameterReceived;

        /// <summary>
        /// Event that gets called when the printer is done sending the statistics.
        /// </summary>
        public event StatisticsEvent StatisticsReceived;

        /// <summary>
        /// Event that gets called when the printer is done sending the logs.
        /// </summary>
        public event LogsEvent LogsReceived;

        /// <summary>
        /// Event that gets called when the error logs are saved and sent by the printer.
        /// </summary>
        public event ErrorLogEvent ErrorLogReceived;

        /// <summary>
        /// Event that gets called when success logs are sent by the printer.
        /// </summary>
        public event SuccessLogEvent SuccessLogReceived;

        /// <summary>
        /// Event that gets called when the data to be printed is all transferred to printer.
        /// </summary>
        public event PrintCommandCompletedEvent PrintCommandCompleted;

        /// <summary>
        /// Event that gets called when the printer is done responding to the unique ID command.
        /// </summary>
        public event DataReceivedEvent UniqueIDReceived;

        /// <summary>
        /// Event that gets called when the printer is done responding to the dot detection command.
        /// </summary>
        public event DataReceivedEvent DotDetectionReceived;

        /// <summary>
        /// Event that gets called when the printer is done calibrating the touch plate.
        /// </summary>
        public event CalibrationReceivedEvent CablibrationReceived;

        /// <summary>
        /// Event that gets called when the printer reports the head position.
        /// </summary>
        public event HeadPositionDataEvent HeadPositionDataReceived;

        /// <summary>
        /// Event that gets called when the printer reports the head depth and torque.
        /// </summary>
        public event SetTorqueForceDataEvent SetTorqueForceDataReceived;

        /// <summary>
        /// Event that gets called when the printer reports the step size.
        /// </summary>
        public event SetStepSizeDataEvent SetStepSizeDataReceived;

        /// <summary>
        /// Event that gets called when the printer is done responding to the get step size.
        /// </summary>
        public event GetStepSizeDataEvent GetStepSizeDataReceived;

        /// <summary>
        /// Event that gets called when the printer is done sending the firmware version and the head size.
        /// </summary>
        public event FirmwareVersionDataEvent FirmwareVersionDataReceived;

        /// <summary>
        /// Event that gets called when we request a printer parameter.
        /// </summary>
        public event RequestParameterEvent RequestParameterReceived;

        /// <summary>
        /// This event is fired if raw data is received.
        /// </summary>
        public event RawDataReceivedEvent DataReceived;

        /// <summary>
        /// This event is fired if raw data is sent successfully.
        /// </summary>
        public event DataReceivedEvent DataSent;

        /// <summary>
        /// Event that gets called when the printer is done responding to the Log delete command.
        /// </summary>
        public event UpdateLogEvent UpdateLogReceived;

        /// <summary>
        /// Event that gets called when the printer is done responding to firmware update.
        /// </summary>
        public event BooleanDataEvent FirmwareUpdated;

        /// <summary>
        /// Event that gets called when the printer is done responding to setting the burn time.
        /// </summary>
        public event BooleanDataEvent SetBurnTimeReplyReceived;

        /// <summary>
        /// Raised after autoResponse is updated and autoResponsePulse is set, with the same
        /// autoResponse value Print will read.
        /// </summary>
        public event AutoResponseEvent AutoResponseReceived;

        /// <summary>
        /// Event that gets called when the printer is done responding to setting the maximum speed.
        /// </summary>
        public event BooleanDataEvent SetMaxSpeedCompleted;

        /// <summary>
        /// Event that gets called when the printer is done calibrating.
        /// </summary>
        public event BooleanDataEvent CablibrationDataReceived;

        /// <summary>
        /// Event that gets called when the printer reads the torque.
        /// </summary>
        public event BooleanDataEvent ReadCalibrationTorqueCompleted;

        /// <summary>
        /// Event that gets called when the printer reads the torque.
        /// </summary>
        public event BooleanDataEvent CalculateCalibrationTorqueCompleted;

        /// <summary>
        /// Event that gets called when the foil motor pwm has been set.
        /// </summary>
        public event BooleanDataEvent SetFoilMotorPWNCompleted;

        /// <summary>
        /// Event that gets called when the printer is done writing Offset Parameters.
        /// </summary>
        public event BooleanDataEvent SetTorqueOffsetDataReceived;

        /// <summary>
        /// Event that gets called when the printer is done moving to the next edge on the printer head.
        /// </summary>
        public event MoveToNextEdgeDataEvent MoveToNextEdgeCompleted;

        /// <summary>
        /// Signalled by the receive handler for each decoded auto status frame. Print waits on it
        /// for at most 5 seconds per step.
        /// </summary>
        private AutoResetEvent autoResponsePulse = new AutoResetEvent(false);
        /// <summary>
        /// Private so that instances can only come from the Instance property.
        /// </summary>
        private PrinterBackend() 
        {
        }

        /// <summary>
        /// This function instantiate the underlying driver
        /// classes and register all the events.
        /// Function should be called when the program starts.
        /// </summary>
        /// <returns>true if connection with printer is established</returns>
        public bool InitializeConnection()
        {
            try
            {
                // These subscriptions are what make the class work: without them no reply is
                // decoded and no event below is raised.
                UniprinterDevice.Instance.UsbDataReceived += new DataHandler(DeviceHandler_DataReceived);
                UniprinterDevice.Instance.UsbDeviceDetectionEvent += new UsbConnectionHandler(Instance_UsbDeviceDetectionEvent);
                UniprinterDevice.Instance.UsbCommunicationError += new ErrorHandler(Instance_UsbCommunicationError);
                // A false result still leaves the handlers attached, so a printer plugged in later
                // is handled through the detection event.
                return UniprinterDevice.Instance.Connected;
            }
            catch (Exception)
            {
                // Any exception while reaching the device shows this message, asks the application
                // to exit, and returns false.
                MessageBox.Show("On Windows XP you must attach the printer atleast once after driver Installation. Please attach the printer and restart the application.", "Windows XP - Attach the Printer");
                Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Every communication error is logged with its error code appended to the log text.
        /// </summary>
        void Instance_UsbCommunicationError(string MessageToLog, string MessageForUser, bool Fatal, int ErrorCode)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, MessageToLog + ErrorCode);
            // While the printer is disconnected the error is only logged; the user is not
            // notified.
            if (Instance.Connected == false)
                return;
            // A subscriber takes the user message instead of a message box, and the method returns
            // here.
            if (usbCommunicationErrorHandler != null)
            {
                usbCommunicationErrorHandler(MessageForUser);
                return;
            }
            // With no subscriber, a message box is shown unless the Printer singleton is in dummy
            // mode.
            if(Printer.Instance.mDummyMode == false)
                MessageBox.Show(MessageForUser);
        }

        public void SendRawBytes(byte[] data)
        {
            // Null or empty input is ignored silently: nothing is written and DataSent is not
            // raised.
            if (data == null || data.Length == 0) return;
            SendData(data);
        }

        public void Calibrate()
        {
            // ESC 'C'. The reply with id 0x1B 0x43 raises CablibrationReceived.
            byte[] requestCalibration = new byte[] { 27, (byte)'C' };
            SendData(requestCalibration);
        }

        public void SetMaxSpeed(byte value)
        {
            // Only 5 to 25 is accepted. The reply with id 0x1B 0x73 raises SetMaxSpeedCompleted
            // with true when its status byte is 1.
            if (value < 5 || value > 25)
                throw new ArgumentException("Value must be between 5 to 25");
            byte[] temp = new byte[] { 27, (byte)'s', value };
            SendData(temp);
        }

        public void InitializePrinter()
        {
            // ESC '@', sent with no argument bytes.
            byte[] temp = new byte[] { 27, (byte)'@' };
            SendData(temp);
        }

        public void SelectPeripheralDevice(byte value)
        {
            if (value < 0)
                throw new ArgumentException("Value must be between 0 to 255");
            // ESC '=' followed by the single device byte.
            byte[] temp = new byte[] { 27, (byte)'=', value };
            SendData(temp);
        }

        /// <summary>
        /// Set by StopPrinting, or by Print itself after a fatal status, and checked at the top of
        /// each refill iteration.
        /// </summary>
        bool stopPrinting = false;
        /// <summary>
        /// Streams imageData to the printer and keeps its line buffer topped up. The buffer is
        /// taken to hold 25 dot lines of 96 bytes, after a 5-byte header that is sent only with the
        /// first chunk. Returns true when all lines were sent or StopPrinting was called, and false
        /// on a fatal status, a timeout or any exception.
        /// </summary>
        public bool Print(ushort numberofDotlines, byte[] imageData)
        {
            int BufferFree = 0;
            bool firstTime = true;
            int totalDataSent = 0;

            VeldetroLogger.Instance.AddMessageToLog(LogType.Trace, "Entered Print Method");

            PrintErrorCounter errorCounter = new PrintErrorCounter();
            // Resets every counter so each call reports only its own errors.
            errorCounter.All = 0;

            // This early return comes before the try block, so PrintCommandCompleted is not raised
            // and no counters are logged for empty input.
            if (numberofDotlines == 0 || imageData == null || imageData.Length == 0)
                return false;
            try
            {
                // The first write carries the header plus up to 25 lines. For 10 lines that is 5 +
                // 960 = 965 bytes; for 100 lines it is 5 + 2400 = 2405 bytes, with 25 lines
                // counted as sent.
                if (numberofDotlines < 25)
                {
                    UniprinterDevice.Instance.Write(imageData, 0, (uint)(5 + (96 * numberofDotlines)));
                    totalDataSent += numberofDotlines;
                }
                else
                {
                    UniprinterDevice.Instance.Write(imageData, 0, 5 + (96 * 25));
                    totalDataSent += 25;
                }
                // This is set only after the first write, so an auto status frame that arrives
                // before it, with no AutoResponseReceived subscriber, is ignored.
                printing = true;
                stopPrinting = false;
                while (totalDataSent < numberofDotlines)
                {
                    // A stop request leaves the loop and returns true, with totalDataSent giving
                    // the lines actually written.
                    if (stopPrinting == true)
                        break;
                    // Waits up to 5 seconds for the next auto status frame. A timeout throws, and
                    // the catch block below turns it into a message box and a false result.
                    if (autoResponsePulse.WaitOne(5000) == false)
                    {
                        autoResponsePulse.Reset();
                        VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "No response for autostatus for 5s total of " + totalDataSent + " lines sent out of " + numberofDotlines);
                        throw new BufferEmptyException("Communication time out. An error occurred. Please restart application. If application does not recover, please reset computer.");
                    }
                    // Clears any signal set by a frame that arrived since the wait ended, so the
                    // next wait needs a newer frame.
                    autoResponsePulse.Reset();
                    // A fatal status also sets stopPrinting, then returns false; the finally block
                    // still logs the counters and raises PrintCommandCompleted.
                    if (CheckErrorsDuringPrinting(autoResponse, ref errorCounter) == false)
                    {
                        stopPrinting = true;
                        return false;
                    }

                    // Refilling does not start until the printer has reported a nonzero buffer
                    // count at least once, so the lines already sent are not followed by more
                    // while it still reports an empty buffer.
                    if (firstTime == true)
                    {
                        if (autoResponse.DotLinesInPrinterBuffer != 0)
                            firstTime = false;
                    }

                    // The buffer is refilled only when it holds 20 lines or fewer, and only up to
                    // 25. For example, with 12 lines buffered, BufferFree is 13; for 100 requested
                    // lines and 25 sent, the next write starts at byte 5 + 25 * 96 = 2405, is 1248
                    // bytes long, and brings the total to 38.
                    if (firstTime == false && autoResponse.DotLinesInPrinterBuffer <= 20)
                    {
                        BufferFree = 25 - autoResponse.DotLinesInPrinterBuffer;
                        // When fewer lines are left than free slots, only the remainder is sent,
                        // which ends the loop.
                        if ((numberofDotlines - totalDataSent) < BufferFree)
                        {
                            int olddotsinbuffer = numberofDotlines - totalDataSent;
                            // The offset skips the 5 header bytes and every line already written.
                            UniprinterDevice.Instance.Write(imageData, (uint)(5 + (totalDataSent * 96)), (uint)(96 * olddotsinbuffer));
                            totalDataSent += olddotsinbuffer;
                        }
                        else
                        {
                            UniprinterDevice.Instance.Write(imageData, (uint)(5 + (totalDataSent * 96)), (uint)(96 * BufferFree));
                            totalDataSent += BufferFree;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The exception: " + ex.Message);
                return false;
            }
            finally
            {
                // Cleared first, so auto status frames are no longer decoded for Print once it has
                // finished.
                printing = false;
                if (errorCounter.CommandErrorCounter > 0)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Command Error Occurred " + errorCounter.CommandErrorCounter + " times during printing");
                }
                if (errorCounter.FoilMotorErrorCounter > 0)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Foil Motor Error Occurred " + errorCounter.FoilMotorErrorCounter + " times during printing");
                }
                if (errorCounter.IllegalCommandCounter > 0)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Illegal Command Error Occurred " + errorCounter.IllegalCommandCounter + " times during printing");
                }
                if (errorCounter.MotorEnabledErrorCounter > 0)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Motor not enabled Error Occurred " + errorCounter.MotorEnabledErrorCounter + " times during printing");
                }
                if (errorCounter.UsbInTimeoutErrorCounter > 0)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.Bug_Fix, "Usb In Timeout Error Occurred " + errorCounter.UsbInTimeoutErrorCounter + " times during printing");
                }

                // Raised even after a failure, with the count of lines written before it.
                if (PrintCommandCompleted != null)
                    PrintCommandCompleted(totalDataSent);
            }
            return true;
        }

        /// <summary>
        /// The flag is read only at the top of the loop. If it is set during a wait, that iteration
        /// can still send one more chunk before the loop exits.
        /// </summary>
        public void StopPrinting()
        {
            stopPrinting = true;
        }
        /// <summary>
        /// Writes parameter 24 as ESC 'W' 24 followed by the high byte and then the low byte. For
        /// example, 600 (0x0258) is sent as 27, 'W', 24, 0x02, 0x58.
        /// </summary>
        public void cmdSetHeadLength(ushort value)
        {
            if (value < 0 || value > 649)
                throw new ArgumentException("Head length value should be between 0 and 649");

            // The [1]/[0] picks below take the high and low bytes as BitConverter lays them out on
            // a little-endian machine.
            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] writeHeadLengthInfo = new byte[] { 27, (byte)'W', 24, 0, 0 };
            writeHeadLengthInfo[3] = lowHigh[1];//high byte
            writeHeadLengthInfo[4] = lowHigh[0];//low byte
            SendData(writeHeadLengthInfo);
        }

        /// <summary>
        /// Sends x and then y, each high byte first. The head position reply (id 0x1B 0x24) is
        /// decoded in the same order.
        /// </summary>
        public void SetHeadPosition(ushort x, ushort y)
        {
            byte[] xlowHigh = BitConverter.GetBytes(x);
            byte[] ylowHigh = BitConverter.GetBytes(y);
            byte[] setHeadPosition = new byte[] { 27, (byte)'$', xlowHigh[1], xlowHigh[0], ylowHigh[1], ylowHigh[0] };
            SendData(setHeadPosition);
        }

        public void GetErrorBuffer()
        {
            // GS 'E'. Its reply yields 40 bytes that become a DetailedError for
            // ErrorBufferReceieved.
            byte[] getErrorBuffer = new byte[] { 29, (byte)'E' };
            SendData(getErrorBuffer);
        }
        /// <summary>
        /// GS '$' followed by the depth, high byte first, and the torque byte; torque is limited to
        /// 0 to 200.
        /// </summary>
        public void SelectZAndTorque(ushort depth, byte torque)
        {
            if (torque < 0 || torque > 200)
                throw new ArgumentException("Torque must be between 0 to 200");

            byte[] lowHigh = BitConverter.GetBytes(depth);
            byte[] command = new byte[] { 29, (byte)'$', lowHigh[1], lowHigh[0], torque };

            SendData(command);
        }
        /// <summary>
        /// ESC 'p' followed by the duration, high byte first. For example, 500 ms (0x01F4) is sent
        /// as 0x01, 0xF4.
        /// </summary>
        public void FeedFoil(short miliseconds)
        {
            if (miliseconds < 0 || miliseconds > 1000)
                throw new ArgumentException("miliseconds must be between 0 to 1000");
            byte[] lowHigh = BitConverter.GetBytes(miliseconds);
            byte[] command = new byte[] { 27, (byte)'p', 0, 0, 0 };
            command[3] = lowHigh[1];//high byte
            command[4] = lowHigh[0];//low byte
            SendData(command);
        }

        /// <summary>
        /// This function Queries the printer for the dot detector scan.
        /// </summary>
        public void DotDetection()
        {
            // ESC 'd' (0x64). The reply with the same id passes every byte after offset 6 to
            // DotDetectionReceived.
            byte[] requestStatus = new byte[2] { 27, 0x64 };
            SendData(requestStatus);
        }

        public void RequestFirmwareVersionandHeadsize()
        {
            // A one-byte command; the reply starts with 0x17 at offset 4, followed by the major
            // version, the minor version and the head size.
            byte[] requestFirmwareVersion = new byte[1] { 0x17 };
            SendData(requestFirmwareVersion);
        }

        /// <summary>
        /// Sends ESC 'Z' with the file's text line count, high byte then low byte, followed by the
        /// file's raw bytes as a second write. For example, 300 lines (0x012C) gives 0x01, 0x2C.
        /// The reply with id 0x1B 0x5A raises FirmwareUpdated with true when its status byte is 1.
        /// </summary>
        public void FirmwareUpdate(String pcStrFirmwareFile)
        {
            String[] lines = System.IO.File.ReadAllLines(pcStrFirmwareFile);
            int NumLines = lines.Length;

            byte[] firmwareData = System.IO.File.ReadAllBytes(pcStrFirmwareFile);

            byte[] updateFirmware = new byte[] { 27, (byte)'Z', (byte)(NumLines >> 8), (byte)((NumLines << 8) >> 8) };
            SendData(updateFirmware);
            SendData(firmwareData);
        }

        public void UniqueID()
        {
            // GS 'I'. The reply carries the 16-byte ID starting at offset 6.
            byte[] uniqueID = new byte[2] { 0x1D, (byte)'I' };
            SendData(uniqueID);
        }

        /// <summary>
        /// This function enables the Auto Status mode.
        /// In this mode the printer will constantly send the status back
        /// without the need to query it.
        /// </summary>
        public void EnableAutoStatus(byte value)
        {
            // GS 'a' followed by the mode byte. The auto status frames this produces (id 0x10
            // 0x04) are what pace Print.
            byte[] enableAutoStatus = new byte[3] { 29, (byte)'a', value };
            SendData(enableAutoStatus);
        }
        /// <summary>
        /// This function Queries the printer for the status.
        /// </summary>
        public void RequestStatus()
        {
            // 0x10 0x04. A reply with the same id is decoded exactly like an auto status frame.
            byte[] requestStatus = new byte[2] { 0x10, 4 };
            SendData(requestStatus);
        }

        /// <summary>
        /// This function Queries the printer for the statistics.
        /// </summary>
        public void RequestStatistics()
        {
            // ESC 'S'. Its reply is decoded into a Statistics object only when StatisticsReceived
            // has subscribers.
            byte[] RequestStatistics = new byte[2] { 27, (byte)'S' };
            SendData(RequestStatistics);
        }

        /// <summary>
        /// This function Queries the printer for the logs.
        /// </summary>
        public void RequestLog()
        {
            // ESC 'l'. The reply can span several frames, which build up in the logs field.
            byte[] RequestStatistics = new byte[2] { 27, (byte)'l' };
            SendData(RequestStatistics);
        }

        /// <summary>
        /// This function sends the update log command followed by the log data.
        /// </summary>
        public void UpdateLog(byte[] log)
        {
            // The command and the log bytes go out as two separate writes, and DataSent is raised
            // for each one that completes.
            byte[] updateLog = new byte[2] { 29, (byte)'l' };
            SendData(updateLog);
            SendData(log);
        }

        /// <summary>
        /// This function Queries the printer for a parameter.
        /// </summary>
        public void RequestParameter(RequestParameters parameter)
        {
            // The enum value is sent as one byte. The reply with id 0x1B 0x50 echoes the parameter
            // id together with a 16-bit value.
            byte[] requestParameter = new byte[3] { 27, (byte)'P', Convert.ToByte(parameter) };
            SendData(requestParameter);
        }

        public void SetBurnTime(ushort value)
        {
            // Accepts 300 to 2500 and sends ESC 'b' with the high byte first; the reply with id
            // 0x1B 0x62 reports success as 1.
            if (value < 300 || value > 2500)
                throw new ArgumentException("Printer Setting Burn value must be between 300 to 2500");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'b', 0, 0 };
            commandData[2] = lowHigh[1];//high byte
            commandData[3] = lowHigh[0];//low byte
            SendData(commandData);
        }
        
        /// <summary>
        /// Frames that start with 0x02 0x80 are decoded by their command id at offsets 4 and 5; any
        /// other frame is only passed on to DataReceived. Most branches decode only when their
        /// event has subscribers, so an unsubscribed reply is reduced to the raw DataReceived call.
        /// </summary>
        private void DeviceHandler_DataReceived(byte[] StatusByte, uint length)
        {
            // An empty buffer is dropped entirely, without even raising DataReceived.
            if (StatusByte.Length == 0) return;

            if (StatusByte[0] == 0x02 && StatusByte[1] == 0x80)
            {
                // Offset of the command id; the fields of every branch are addressed relative to
                // it.
                int i = 4;

                GetValue(ref StatusByte, (i - 1), 2, true);

                // Unique ID reply: 16 bytes copied from offset 6.
                if (StatusByte[i] == 0x1D && StatusByte[i + 1] == 0x49)
                {
                    if (UniqueIDReceived != null)
                    {
                        byte[] uid = new byte[16];
                        Array.Copy(StatusByte, 6, uid, 0, 16);
                        UniqueIDReceived(uid);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x2A)
                {
                    GetValue(ref StatusByte, (i + 2), 1, true);
                    // The byte at offset 7 selects the record kind: 0 is a success log and 1 is an
                    // error log; any other value is ignored.
                    byte logType = (byte)(GetValue(ref StatusByte, (i + 3), 1, true));
                    //success log
                    if (logType == 0)
                    {
                        Log newPrinterLog = new Log();
                        // Fields are little-endian. The temperatures are read as two bytes and
                        // then cast to byte, which keeps only the low byte, so 0x1E 0x00 gives 30.
                        newPrinterLog.LengthPrinted = (ushort)GetValue(ref StatusByte, (i + 4), 2);
                        newPrinterLog.XStart = (ushort)GetValue(ref StatusByte, (i + 6), 2);
                        newPrinterLog.YStart = (ushort)GetValue(ref StatusByte, (i + 8), 2);
                        newPrinterLog.ZStart = (ushort)GetValue(ref StatusByte, (i + 10), 2);
                        newPrinterLog.TempStart = (byte)GetValue(ref StatusByte, (i + 12), 2);
                        newPrinterLog.TempEnd = (byte)GetValue(ref StatusByte, (i + 14), 2);
                        newPrinterLog.TempMax = (byte)GetValue(ref StatusByte, (i + 16), 2);
                        newPrinterLog.TorgueMax = (byte)GetValue(ref StatusByte, (i + 18), 1);
                        newPrinterLog.TorgueMin = (byte)GetValue(ref StatusByte, (i + 19), 1);
                        if (SuccessLogReceived != null)
                            SuccessLogReceived(newPrinterLog);
                    }
                    else if (logType == 1)
                    {
                        ErrorLog newErrorLog = new ErrorLog();
                        // Error log layout: three 4-byte counters, four 2-byte positions and
                        // length, three 2-byte temperatures, two torque bytes and two status
                        // bytes, then the ID and a CRC byte.
                        newErrorLog.NumberOfPowerUps = GetValue(ref StatusByte, i + 4, 4);
                        newErrorLog.OnlineHours = GetValue(ref StatusByte, i + 8, 4);
                        newErrorLog.PrintingSessionsSuccess = GetValue(ref StatusByte, i + 12, 4);
                        newErrorLog.LengthPrinted = (ushort)GetValue(ref StatusByte, i + 16, 2);
                        newErrorLog.XStart = (ushort)GetValue(ref StatusByte, i + 18, 2);
                        newErrorLog.YStart = (ushort)GetValue(ref StatusByte, i + 20, 2);
                        newErrorLog.ZStart = (ushort)GetValue(ref StatusByte, i + 22, 2);
                        newErrorLog.TempStart = (byte)GetValue(ref StatusByte, i + 24, 2);
                        newErrorLog.TempEnd = (byte)GetValue(ref StatusByte, i + 26, 2);
                        newErrorLog.TempMax = (byte)GetValue(ref StatusByte, i + 28, 2);
                        newErrorLog.TorgueMax = (byte)GetValue(ref StatusByte, i + 30, 1);
                        newErrorLog.TorgueMin = (byte)GetValue(ref StatusByte, i + 31, 1);

                        newErrorLog.StatusByte1 = (byte)GetValue(ref StatusByte, i + 32, 1);
                        newErrorLog.StatusByte2 = (byte)GetValue(ref StatusByte, i + 33, 1);

                        byte[] uid = new byte[16];
                        // The 16-byte ID begins at i + 34 and the CRC follows at i + 60.
                        Array.Copy(StatusByte, (i + 34), uid, 0, 16);
                        newErrorLog.UniqueID = uid;

                        newErrorLog.CRC = (byte)GetValue(ref StatusByte, i + 60, 1);
                        // Keeps a reference to the whole received buffer rather than a trimmed
                        // copy.
                        newErrorLog.RawBytes = StatusByte;

                        if (ErrorLogReceived != null)
                            ErrorLogReceived(newErrorLog);

                        // Appends to any list already built by a multi-frame log reply, delivers
                        // the whole list, then drops it.
                        if (LogsReceived != null)
                        {
                            if (logs == null)
                                logs = new List<ErrorLog>(0);
                            logs.Add(newErrorLog);

                            LogsReceived(logs);
                            logs = null;
                        }
                    }
                }
                else if (StatusByte[i] == 0x10 && StatusByte[i + 1] == 0x04)
                {
                    // Auto status is decoded when someone is listening or while Print runs;
                    // otherwise the frame only reaches DataReceived.
                    if (AutoResponseReceived != null || printing == true)
                    {
                        // The three status bytes and the buffer count are written together under
                        // the lock.
                        lock (this)
                        {
                            byte Output = 0;
                            // Status bytes 1 to 3 sit at offsets 6, 7 and 8 and are split into
                            // flags by the GetAutoStatus helpers.
                            Output = (byte)GetValue(ref StatusByte, (i + 2), 1);
                            autoResponse.AutoStatus1 = GetAutoStatus1(Output);

                            Output = (byte)GetValue(ref StatusByte, (i + 3), 1);
                            autoResponse.AutoStatus2 = GetAutoStatus2(Output);

                            Output = (byte)GetValue(ref StatusByte, (i + 4), 1);
                            autoResponse.AutoStatus3 = GetAutoStatus3(Output);

                            // The count of dot lines buffered in the printer is at offset 10;
                            // offset 9 is not read.
                            autoResponse.DotLinesInPrinterBuffer = (byte)GetValue(ref StatusByte, (i + 6), 1);
                        }
                        // The signal is set after the fields are written, so Print sees the values
                        // from this frame when its wait returns.
                        autoResponsePulse.Set();
                        if (AutoResponseReceived != null)
                            AutoResponseReceived(autoResponse);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x5A)
                {
                    if (FirmwareUpdated != null)
                    {
                        // A status byte of 1 means success; any other value is reported as false.
                        if (StatusByte[i + 2] == 1)
                        {
                            FirmwareUpdated(true);
                        }
                        else
                        {
                            FirmwareUpdated(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x73)
                {
                    if (SetMaxSpeedCompleted != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            SetMaxSpeedCompleted(true);
                        }
                        else
                        {
                            SetMaxSpeedCompleted(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x43)
                {
                    if (CablibrationReceived != null)
                    {
                        CablibrationReceived();
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x24)
                {
                    if (HeadPositionDataReceived != null)
                    {
                        // Reverse reads make each value big-endian over the two bytes ending at
                        // the given index. For example, 0x01 at i + 2 and 0x2C at i + 3 give x =
                        // 300.
                        ushort x = (ushort)GetValue(ref StatusByte, i + 3, 2, true);
                        ushort y = (ushort)GetValue(ref StatusByte, i + 5, 2, true);

                        HeadPositionDataReceived(x, y);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x51)
                {
                    if (SetTorqueForceDataReceived != null)
                    {
                        ushort depth = (ushort)GetValue(ref StatusByte, i + 3, 2, true);
                        // Depth comes from i + 2 and i + 3, high byte first; torque is the single
                        // byte at i + 4.
                        byte torque = (byte)GetValue(ref StatusByte, i + 4, 1, true);

                        SetTorqueForceDataReceived(depth, torque);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x6D)
                {
                    if (SetStepSizeDataReceived != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            SetStepSizeDataReceived(true);
                        }
                        else
                        {
                            SetStepSizeDataReceived(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x4D)
                {
                    if (GetStepSizeDataReceived != null)
                    {
                        // Step sizes are little-endian, matching the order SetStepSize sends them.
                        // For example, 0xE8 at i + 2 and 0x03 at i + 3 give x = 1000.
                        ushort x = (ushort)((StatusByte[i + 3] << 8) + (StatusByte[i + 2]));
                        ushort y = (ushort)((StatusByte[i + 5] << 8) + (StatusByte[i + 4]));
                        ushort z = (ushort)((StatusByte[i + 7] << 8) + (StatusByte[i + 6]));

                        GetStepSizeDataReceived(x, y, z);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x64)
                {
                    if (DotDetectionReceived != null)
                    {
                        // Uses the reported length rather than the buffer size. For example, a
                        // length of 70 yields 64 bytes starting at offset 6.
                        byte[] SeqDots = new byte[length - 6];
                        Array.Copy(StatusByte, 6, SeqDots, 0, (length - 6));
                        DotDetectionReceived(SeqDots);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x53)
                {
                    if (StatisticsReceived != null)
                    {
                        Statistics stats = new Statistics();
                        // Statistics layout: a record length byte at i + 2, then seven 4-byte
                        // little-endian counters starting at i + 3.
                        byte recordLength = (byte)GetValue(ref StatusByte, i + 2, 1);
                        stats.NumberOfPowerUps = GetValue(ref StatusByte, i + 3, 4);
                        stats.OnlineHours = GetValue(ref StatusByte, i + 7, 4);
                        stats.PrintingSessions = GetValue(ref StatusByte, i + 11, 4);
                        stats.PrintingSessionsSuccess = GetValue(ref StatusByte, i + 15, 4);
                        stats.HeadDownErrors = GetValue(ref StatusByte, i + 19, 4);
                        stats.LengthPrinted = GetValue(ref StatusByte, i + 23, 4);
                        stats.FlashLogErrors = GetValue(ref StatusByte, i + 27, 4);

                        StatisticsReceived(stats);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x6C)
                {
                    uint numberOfItems = 0;
                    if (LogsReceived != null)
                    {
                        // Record length is the byte at i + 2; it is only logged here and used to
                        // decide below whether an entry is stored.
                        byte recordLength = (byte)GetValue(ref StatusByte, i + 2, 1, true);
                        VeldetroLogger.Instance.AddMessageToLog(LogType.Trace, "Log Record Length: " + recordLength);

                        // Total record count, big-endian over i + 3 to i + 6.
                        uint recordCount = GetValue(ref StatusByte, i + 6, 4, true);
                        if (logs == null)
                            logs = new List<ErrorLog>();

                        // When the count is 0, numberOfItems stays 0, so the test below delivers
                        // an empty list.
                        if (recordCount != 0)
                        {
                            // Item number of this frame, big-endian over i + 7 to i + 10.
                            numberOfItems = GetValue(ref StatusByte, i + 10, 4, true);
                            VeldetroLogger.Instance.AddMessageToLog(LogType.Trace, "Total count of logs is: " + recordCount);

                            // Records shorter than 48 bytes still take part in the completion test
                            // below, but nothing is added to the list for them.
                            if (recordLength >= 48)
                            {
                                ErrorLog newErrorLog = new ErrorLog();
                                newErrorLog.NumberOfPowerUps = GetValue(ref StatusByte, i + 11, 4);
                                newErrorLog.OnlineHours = GetValue(ref StatusByte, i + 15, 4);
                                newErrorLog.PrintingSessionsSuccess = GetValue(ref StatusByte, i + 19, 4);
                                newErrorLog.LengthPrinted = (ushort)GetValue(ref StatusByte, i + 23, 2);
                                newErrorLog.XStart = (ushort)GetValue(ref StatusByte, i + 25, 2);
                                newErrorLog.YStart = (ushort)GetValue(ref StatusByte, i + 27, 2);
                                newErrorLog.ZStart = (ushort)GetValue(ref StatusByte, i + 29, 2);
                                newErrorLog.TempStart = (byte)GetValue(ref StatusByte, i + 31, 2);
                                newErrorLog.TempEnd = (byte)GetValue(ref StatusByte, i + 33, 2);
                                newErrorLog.TempMax = (byte)GetValue(ref StatusByte, i + 35, 2);
                                newErrorLog.TorgueMax = (byte)GetValue(ref StatusByte, i + 37, 1);
                                newErrorLog.TorgueMin = (byte)GetValue(ref StatusByte, i + 38, 1);

                                newErrorLog.StatusByte1 = (byte)GetValue(ref StatusByte, i + 39, 1);
                                newErrorLog.StatusByte2 = (byte)GetValue(ref StatusByte, i + 40, 1);

                                byte[] uid = new byte[16];
                                Array.Copy(StatusByte, (i + 41), uid, 0, 16);
                                newErrorLog.UniqueID = uid;

                                newErrorLog.CRC = (byte)GetValue(ref StatusByte, i + 57, 1);
                                newErrorLog.RawBytes = StatusByte;
                                logs.Add(newErrorLog);
                            }
                        }

                        // The list is delivered on the frame whose item number equals the total.
                        // For example, with a count of 3 the third frame delivers all collected
                        // entries and resets the list.
                        if (numberOfItems == recordCount)
                        {
                            LogsReceived(logs);
                            logs = null;
                        }
                    }
                }
                else if (StatusByte[i] == 0x1D && StatusByte[i + 1] == 0x6C)
                {
                    if (UpdateLogReceived != null)
                        UpdateLogReceived();
                }
                else if (StatusByte[i] == 0x1D && StatusByte[i + 1] == 0x45)
                {
                    if (ErrorBufferReceieved != null)
                    {
                        // Exactly 40 bytes following the id are handed to DetailedError.
                        byte[] buffer = new byte[40];
                        Array.Copy(StatusByte, (i + 2), buffer, 0, 40);
                        ErrorBufferReceieved(new DetailedError(buffer));
                    }
                }
                else if (StatusByte[i] == 0x17)
                {
                    if (FirmwareVersionDataReceived != null)
                    {
                        // The id here is a single byte, so the version bytes start right after it
                        // at i + 1.
                        byte majorVersion = (byte)GetValue(ref StatusByte, i + 1, 1);
                        byte minorVersion = (byte)GetValue(ref StatusByte, i + 2, 1);
                        byte headSize = (byte)GetValue(ref StatusByte, i + 3, 1);

                        FirmwareVersionDataReceived(majorVersion, minorVersion, headSize);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x50)
                {
                    if (RequestParameterReceived != null)
                    {
                        // The parameter id is at i + 2; the value is big-endian from i + 3 and i +
                        // 4.
                        RequestParameters requestParameter = (RequestParameters)GetValue(ref StatusByte, i + 2, 1);
                        ushort data = (ushort)GetValue(ref StatusByte, i + 4, 2, true);

                        RequestParameterReceived(requestParameter, data);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x62)
                {
                    if (SetBurnTimeReplyReceived != null)
                    {
                        byte data = (byte)GetValue(ref StatusByte, i + 2, 1);
                        // A value of 1 is reported as success.
                        SetBurnTimeReplyReceived(data == 1 ? true : false);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x63)
                {
                    if (CablibrationDataReceived != null)
                    {

                        CablibrationDataReceived(StatusByte[i + 2] == 1 ? true : false);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x54)
                {
                    if (ReadCalibrationTorqueCompleted != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            ReadCalibrationTorqueCompleted(true);
                        }
                        else
                        {
                            ReadCalibrationTorqueCompleted(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x74)
                {
                    if (CalculateCalibrationTorqueCompleted != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            CalculateCalibrationTorqueCompleted(true);
                        }
                        else
                        {
                            CalculateCalibrationTorqueCompleted(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x45)
                {
                    if (MoveToNextEdgeCompleted != null)
                    {
                        // The result byte is passed on unchanged, without being reduced to a
                        // boolean.
                        MoveToNextEdgeCompleted(StatusByte[i + 2]);
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x46)
                {
                    if (SetFoilMotorPWNCompleted != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            SetFoilMotorPWNCompleted(true);
                        }
                        else
                        {
                            SetFoilMotorPWNCompleted(false);
                        }
                    }
                }
                else if (StatusByte[i] == 0x1B && StatusByte[i + 1] == 0x57)
                {
                    // The parameter write reply is shared: both WriteParameterReceived and
                    // SetTorqueOffsetDataReceived get the same result.
                    if (WriteParameterReceived != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            WriteParameterReceived(true);
                        }
                        else
                        {
                            WriteParameterReceived(false);
                        }
                    }

                    if (SetTorqueOffsetDataReceived != null)
                    {
                        if (StatusByte[i + 2] == 1)
                        {
                            SetTorqueOffsetDataReceived(true);
                        }
                        else
                        {
                            SetTorqueOffsetDataReceived(false);
                        }
                    }
                }
            }

            // Raised for every non-empty buffer, after any typed event, including frames no branch
            // above recognised.
            if (DataReceived != null)
            {
                DataReceived(StatusByte, length);
            }
        }

        /// <summary>
        /// With reverse set, copies length bytes walking backward from startIndex into a
        /// zero-filled 4-byte buffer and reads it as a little-endian UInt32. The field is therefore
        /// big-endian and ends at startIndex; for example, bytes 0x01, 0x2C ending at startIndex
        /// give 300.
        /// </summary>
        private uint GetValue(ref byte[] status, int startIndex, int length, bool reverse)
        {
            byte[] lvalue = new byte[4];
            int j = 0;
            if (reverse)
            {
                for (int i = startIndex; i > (startIndex - length); i--)
                {
                    lvalue[j++] = status[i];
                }
                return BitConverter.ToUInt32(lvalue, 0);
            }
            return GetValue(ref status, startIndex, length);
        }

        /// <summary>
        /// Copies length bytes forward from startIndex into a 4-byte buffer, leaving the upper
        /// bytes zero, and reads them as a little-endian UInt32. The length must not exceed 4.
        /// </summary>
        private uint GetValue(ref byte[] status, int startIndex, int length)
        {
            byte[] lvalue = new byte[4];
            for (int i = 0; i < length; i++)
            {
                lvalue[i] = status[startIndex + i];
            }
            return BitConverter.ToUInt32(lvalue, 0);
        }

        /// <summary>
        /// Extracts count bits starting at bit offset. For example, b = 0x48 with offset 3 and
        /// count 1 gives 1.
        /// </summary>
        static int GetBits(byte b, int offset, int count)
        {
            return (b >> offset) & ((1 << count) - 1);
        }

        public void SetTorqueForce(byte value)
        {
            if (value < 0 || value > 240)
                throw new ArgumentException("Printer Setting Torque Force value must be between 0 to 240");

            // ESC 'Q' followed by one byte from 0 to 240.
            byte[] commandData = new byte[] { 27, (byte)'Q', value };
            SendData(commandData);
        }

        /// <summary>
        /// Unlike the ESC 'W' writers, the step size is sent low byte first. For example, 1000
        /// (0x03E8) goes out as 0xE8, 0x03. The reply with id 0x1B 0x6D reports success as 1.
        /// </summary>
        public void SetStepSize(byte MotorNo, ushort StepSize)
        {
            if (MotorNo < 0 || MotorNo > 2)
                throw new ArgumentException("MotorNo must be between 0 to 2");
            if (StepSize < 500 || StepSize > 20000)
                throw new ArgumentException("StepSize must be between 0 to 20000");

            byte[] b = BitConverter.GetBytes(StepSize);
            byte[] commandData = new byte[] { 27, (byte)'m', MotorNo, b[0], b[1] };
            SendData(commandData);
        }

        public void GetStepSize()
        {
            // ESC 'M'. The reply carries three little-endian step sizes in x, y, z order.
            byte[] command = new byte[2] { 27, (byte)'M' };
            SendData(command);
        }

        /// <summary>
        /// Sends four 16-bit coordinates, each high byte first, in expected x, expected y, actual
        /// x, actual y order. The reply with id 0x1B 0x63 raises CablibrationDataReceived.
        /// </summary>
        public void CalibrationData(ushort expectedX, ushort expectedY, ushort actualX, ushort actualY)
        {
            byte[] expX = BitConverter.GetBytes(expectedX);
            byte[] expY = BitConverter.GetBytes(expectedY);
            byte[] actX = BitConverter.GetBytes(actualX);
            byte[] actY = BitConverter.GetBytes(actualY);
            byte[] commandData = new byte[] { 27, (byte)'c', expX[1], expX[0], expY[1], expY[0], actX[1], actX[0], actY[1], actY[0] };
            SendData(commandData);
        }

        public void ReadCalibrationTorque(byte zTorqueValue)
        {
            if (zTorqueValue < 0 || zTorqueValue > 255)
                throw new ArgumentException("Calibration Torque Value must be between 0 to 255");
            // ESC 'T' followed by the torque byte; the reply with id 0x1B 0x54 reports success as
            // 1.
            byte[] commandData = new byte[] { 27, (byte)'T', zTorqueValue };
            SendData(commandData);
        }

        public void CalculateCalibrationTorque(byte x1, byte y1, byte x2, byte y2)
        {
            // ESC 't' followed by the four coordinate bytes; the reply with id 0x1B 0x74 reports
            // success as 1.
            byte[] commandData = new byte[] { 27, (byte)'t', x1, y1, x2, y2 };
            SendData(commandData);
        }

        public void SetFoilMotorPWM(byte tmpPwmValue)
        {
            if (tmpPwmValue < 10 || tmpPwmValue > 90)
                throw new ArgumentException("FoilMotorPWM value must be between 10 to 90");
            // ESC 'F' with a value from 10 to 90; the reply with id 0x1B 0x46 raises
            // SetFoilMotorPWNCompleted.
            byte[] commandData = new byte[] { 27, (byte)'F', tmpPwmValue };
            SendData(commandData);
        }

        public void SetTorqueOffset(Int16 value)
        {
            // Parameter 19; the signed value is sent in two's complement, high byte first. For
            // example, -3000 (0xF448) goes out as 0xF4, 0x48.
            if (value < -3000 || value > 3000)
                throw new ArgumentException("Printer Setting Torque Offset value must be between -3000 to 3000");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'W', 19, 0, 0 };
            commandData[3] = lowHigh[1];//high byte
            commandData[4] = lowHigh[0];//low byte
            SendData(commandData);
        }

        public void SetBurnAlpha(ushort value)
        {
            // Parameter 22; accepts 0 to 1000, high byte first.
            if (value < 0 || value > 1000)
                throw new ArgumentException("Printer Setting Torque Offset value must be between -3000 to 3000");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'W', 22, 0, 0 };
            commandData[3] = lowHigh[1];//high byte
            commandData[4] = lowHigh[0];//low byte
            SendData(commandData);
        }

        public void SetBurnCenter(ushort value)
        {
            // Parameter 23; accepts 0 to 100, high byte first.
            if (value < 0 || value > 100)
                throw new ArgumentException("Printer Setting Torque Offset value must be between -3000 to 3000");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'W', 23, 0, 0 };
            commandData[3] = lowHigh[1];//high byte
            commandData[4] = lowHigh[0];//low byte
            SendData(commandData);
        }

        public void EnablePartialHeadLift(ushort value)
        {
            // Parameter 25; only 0 and 1 are accepted, so the high byte is always 0.
            if (value != 0 && value != 1) throw new ArgumentException("Invalid value to enable/disable partial head lift");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'W', 25, 0, 0 };
            commandData[3] = lowHigh[1];//high byte
            commandData[4] = lowHigh[0];//low byte
            SendData(commandData);
        }


        public void EnableEdgeSensor(ushort value)
        {
            // Parameter 28; only 0 and 1 are accepted.
            if (value != 0 && value != 1) throw new ArgumentException("Invalid value to enable/disable edge sensor");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] commandData = new byte[] { 27, (byte)'W', 28, 0, 0 };
            commandData[3] = lowHigh[1];//high byte
            commandData[4] = lowHigh[0];//low byte
            SendData(commandData);
        }

        public void cmdSetMaxObjectLength(ushort value)
        {
            // Parameter 26; accepts 200 to 500, high byte first.
            if (value < 200 || value > 500)
                throw new ArgumentException("Max object length value should be between 200 and 500");
            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] writeHeadLengthInfo = new byte[] { 27, (byte)'W', 26, 0, 0 };
            writeHeadLengthInfo[3] = lowHigh[1];//high byte
            writeHeadLengthInfo[4] = lowHigh[0];//low byte
            SendData(writeHeadLengthInfo);
        }

        public void cmdSetMaxGapLength(ushort value)
        {
            // Parameter 27; accepts 5 to 500, high byte first.
            if (value < 5 || value > 500)
                throw new ArgumentException("Max gap length value should be between 5 and 500");
            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] writeHeadLengthInfo = new byte[] { 27, (byte)'W', 27, 0, 0 };
            writeHeadLengthInfo[3] = lowHigh[1];//high byte
            writeHeadLengthInfo[4] = lowHigh[0];//low byte
            SendData(writeHeadLengthInfo);
        }

        internal void cmdSetEdgeThreshold(ushort value)
        {
            // Parameter 30, high byte first.
            if (value < 0 || value > 255)
                throw new ArgumentException("Edge threshold value should be between 0 and 255");
            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] writeHeadLengthInfo = new byte[] { 27, (byte)'W', 30, 0, 0 };
            writeHeadLengthInfo[3] = lowHigh[1];//high byte
            writeHeadLengthInfo[4] = lowHigh[0];//low byte
            SendData(writeHeadLengthInfo);
        }

        internal void MoveToNextEdge()
        {
            // ESC 'E'. The reply with the same id passes its raw result byte to
            // MoveToNextEdgeCompleted.
            byte[] moveToNextEdge = new byte[] { 0x1B, 0x45 };
            SendData(moveToNextEdge);
        }

        internal void cmdSetRValue(ushort value)
        {
            // Parameter 32; accepts 2000 to 4000, high byte first.
            if (value < 2000 || value > 4000)
                throw new ArgumentException("R-value should be between 2000 and 4000");

            byte[] lowHigh = BitConverter.GetBytes(value);
            byte[] writeHeadLengthInfo = new byte[] { 27, (byte)'W', 32, 0, 0 };
            writeHeadLengthInfo[3] = lowHigh[1];//high byte
            writeHeadLengthInfo[4] = lowHigh[0];//low byte
            SendData(writeHeadLengthInfo);
        }

        /// <summary>
        /// Sends data to printer
        /// </summary>
        /// <param name="data"></param>
        private void SendData(byte[] data)
        {
            // DataSent is raised only when the device reports that every byte was written; a short
            // write goes unreported here.
            bool x = UniprinterDevice.Instance.Write(data, 0, (uint)data.Length) == data.Length ? true : false;

            if (x == true)
            {
                if (DataSent != null)
                {
                    DataSent(data);
                }
            }
        }

        /// <summary>
        /// Maps bits 0 to 7 of the first status byte to flags. PaperPresent is inverted: it is true
        /// when its bit is 0. For example, 0x48 sets HeadError and HeadPositionUp and reports paper
        /// present.
        /// </summary>
        private AutoStatus1 GetAutoStatus1(byte aByte)
        {
            AutoStatus1 autoStatus1 = new AutoStatus1();
            autoStatus1.DotStatusError = GetBits(aByte, 0, 1) == 0 ? false : true;
            autoStatus1.PaperPresent = GetBits(aByte, 1, 1) == 0 ? true : false;
            autoStatus1.TemperatureTooHot = GetBits(aByte, 2, 1) == 0 ? false : true;
            autoStatus1.HeadError = GetBits(aByte, 3, 1) == 0 ? false : true;
            autoStatus1.Online = GetBits(aByte, 4, 1) == 0 ? false : true;
            autoStatus1.HeadPositionDown = GetBits(aByte, 5, 1) == 0 ? false : true;
            autoStatus1.HeadPositionUp = GetBits(aByte, 6, 1) == 0 ? false : true;
            autoStatus1.LogFlashCorrupted = GetBits(aByte, 7, 1) == 0 ? false : true;
            return autoStatus1;
        }

        private AutoStatus2 GetAutoStatus2(byte aByte)
        {
            AutoStatus2 autoStatus2 = new AutoStatus2();
            // Inverted like PaperPresent: a clear bit 0 means calibration data is missing.
            autoStatus2.NoCalibrationData = GetBits(aByte, 0, 1) == 0 ? true : false;
            autoStatus2.StatisticsFlashError = GetBits(aByte, 1, 1) == 0 ? false : true;
            autoStatus2.AutoResponseTimedIntervalEnabled = GetBits(aByte, 2, 1) == 0 ? false : true;
            autoStatus2.CommandError = GetBits(aByte, 3, 1) == 0 ? false : true;
            autoStatus2.IllegalPrintCommand = GetBits(aByte, 4, 1) == 0 ? false : true;
            autoStatus2.FoilMotorError = GetBits(aByte, 5, 1) == 0 ? false : true;
            autoStatus2.PrintBufferOverFlown = GetBits(aByte, 6, 1) == 0 ? false : true;
            autoStatus2.TorqueSensorError = GetBits(aByte, 7, 1) == 0 ? false : true;
            return autoStatus2;
        }

        private AutoStatus3 GetAutoStatus3(byte aByte)
        {
            AutoStatus3 autoStatus3 = new AutoStatus3();
            autoStatus3.UsbInRequestTimeout = GetBits(aByte, 0, 1) == 0 ? false : true;
            autoStatus3.SlaveProcessorUnresponsive = GetBits(aByte, 1, 1) == 0 ? false : true;
            // CheckErrorsDuringPrinting counts a clear bit 2 as a motor-disabled error.
            autoStatus3.FoilMotorEnabled = GetBits(aByte, 2, 1) == 0 ? false : true;
            autoStatus3.ParameterError = GetBits(aByte, 3, 1) == 0 ? false : true;
            autoStatus3.TorqueSensorCalibrated = GetBits(aByte, 4, 1) == 0 ? false : true;
            return autoStatus3;
        }

        /// <summary>
        /// This function stops the reading and detection threads
        /// of the underlying USB driver.
        /// </summary>
        public void Stop()
        {
            // Stops the driver's detection and reading threads before detaching the receive
            // handler.
            UniprinterDevice.Instance.StopDetectionThread();
            UniprinterDevice.Instance.StopReadingThread();
            // Removing a newly built delegate works because delegates compare equal by target and
            // method; only the data handler is detached here.
            UniprinterDevice.Instance.UsbDataReceived -= new SolnoLix.DataHandler(DeviceHandler_DataReceived);
        }
    }
}
