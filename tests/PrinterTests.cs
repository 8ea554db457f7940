/*
 * Tests the printer commands and print jobs end to end. Each test calls Printer.Instance or
 * PrinterBackend.Instance. It changes the static SimulatedPrinter from Module1.Device (attached,
 * foil present, head error) to set up the situations a job meets. A test that changes the device
 * or subscribes to a backend event undoes it in a finally block, because the device, the printer
 * singletons and their events are shared by all tests. Job builds a small print job, WhilePrinting
 * hooks an action into the middle of one, and GeneralLog lets a test read only the log written
 * after a recorded length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BraleZa;
using SolnoLix;
using Veldetro.PrintingComponent;
using Veldetro.PrintingComponent.Commands;
using Veldetro.Utility.UnitConverter;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// The printer jobs through Printer.Instance, over UniprinterDevice, against the printer
    /// stand-in (stubs/Printer), whose state a test changes as a person would at the printer.
    /// </summary>
    public class PrinterTests
    {
        /// <summary>
        /// Read once for the whole class; the connection test asserts this value rather than
        /// reading Printer.Instance.Connected again.
        /// </summary>
        private static readonly bool connected;
        /// <summary>
        /// The same SimulatedPrinter object for every test, so a change made through it stays until
        /// a test sets it back.
        /// </summary>
        private static readonly SimulatedPrinter device = Module1.Device;

        static PrinterTests()
        {
            // Reading TheProgram.MainWindow builds the shared window on first use, and only then
            // is the printer connection checked; && stops at a null window.
            connected = TheProgram.MainWindow != null && Printer.Instance.Connected;
            // Gives PrinterStatusChanged a handler that does nothing, so the event has a
            // subscriber for the rest of the run.
            Printer.Instance.PrinterStatusChanged += delegate { };
        }

        private static List<PrinterCommand> Job(int lines)
        {
            byte[][] data = new byte[lines][];
            for (int i = 0; i < lines; i++)
            {
                data[i] = new byte[96];
                data[i][i % 96] = 0xFF;
            }
            // The setting commands go first and the data last, with the line count cast to ushort
            // for SendDataCommand.
            return new List<PrinterCommand> { new MoveCommand(1000, 1000), new TorqueForceCommand(60),
                new BurnTimeCommand(1000), new PrintSpeedCommand(25), new SendDataCommand(data, (ushort)lines) };
        }

        /// <summary>
        /// Runs act once while a job prints: on the first status whose queue has grown since the
        /// last one, so the host has already topped the printer's buffer up.
        /// </summary>
        private static PrinterBackend.AutoResponseEvent WhilePrinting(Action act)
        {
            // done turns 1 the first time act runs; last holds the previous status's buffer count,
            // and its starting 0 means the first status is only recorded.
            int done = 0, last = 0;
            PrinterBackend.AutoResponseEvent handler = delegate(AutoResponse status)
            {
                // With statuses reporting 50, 40 and then 60 lines in the buffer, act runs on the
                // 60. Interlocked.Exchange lets only one status through even if two arrive at
                // once, and every later rise is ignored.
                if (last > 0 && status.DotLinesInPrinterBuffer > last && Interlocked.Exchange(ref done, 1) == 0)
                    act();
                last = status.DotLinesInPrinterBuffer;
            };
            PrinterBackend.Instance.AutoResponseReceived += handler;
            // The handler is returned so the caller can remove it from the backend's shared event
            // when its test ends.
            return handler;
        }

        private static string GeneralLog()
        {
            // Reads the whole general log; tests note its length before acting and look only at
            // the Substring after it.
            return File.ReadAllText(Path.Combine(VeldetroLogger.path, VeldetroLogger.genLog));
        }

        [Fact]
        public void ConnectsAndRunsTheAttachSequenceWhenThePrinterIsPluggedInAgain()
        {
            // Fails straight away when the static constructor found no connected printer.
            Assert.True(connected);
            // The power-up count before the unplug; the reconnect must log a count one higher.
            uint powerUps = Printer.Instance.cmdRequestPrinterStatistics().NumberOfPowerUps;
            List<bool> seen = new List<bool>();
            List<string> told = new List<string>();
            AutoResetEvent detected = new AutoResetEvent(false);
            // Each detection event appends its attached flag and wakes the test, so seen records
            // the order of unplug and replug.
            USBDeviceDetectionDelegate onDetection = delegate(bool attached) { seen.Add(attached); detected.Set(); };
            UsbCommunicationErrorDelegate onError = told.Add;
            PrinterBackend.Instance.USBDeviceDetectionEvent += onDetection;
            PrinterBackend.Instance.UsbCommunicationError += onError;
            int logLength = GeneralLog().Length;
            try
            {
                // Unplugging must raise a detection event within five seconds and leave the
                // printer disconnected.
                device.Attached = false;
                Assert.True(detected.WaitOne(5000));
                Assert.False(Printer.Instance.Connected);
                // A write to the unplugged printer fails; the user is not told, it is only logged.
                Assert.Equal(0u, UniprinterDevice.Instance.Write(new byte[] { 0x10, 0x04 }, 0, 2));
                Assert.Empty(told);

                device.Attached = true;
                // Replugging must raise the second detection event within ten seconds, after which
                // seen holds false and then true.
                Assert.True(detected.WaitOne(10000));
                Assert.Equal(new[] { false, true }, seen);
                Assert.True(Printer.Instance.Connected);
                // Only the log written since the unplug is searched; with 41 power-ups before, it
                // must contain "Number of PowerUps=42,".
                Assert.Contains("Number of PowerUps=" + (powerUps + 1) + ",", GeneralLog().Substring(logLength));
                // After the attach sequence, the X position reads back as 705 mm converted to
                // dots, and the head is up.
                Assert.Equal((ushort)UnitConverterAPI.mmToDots(705), Printer.Instance.cmdRequestParameter(RequestParameters.XPosition));
                Assert.True(Printer.Instance.cmdRequestStatus().AutoStatus1.HeadPositionUp);
            }
            finally
            {
                // If an assert failed while the device was unplugged, it is plugged in again and
                // the test waits for the reconnect, so later tests find a connected printer.
                if (!device.Attached)
                {
                    device.Attached = true;
                    detected.WaitOne(10000);
                }
                // The handlers come off so that later plug events do not reach this test's lists.
                PrinterBackend.Instance.USBDeviceDetectionEvent -= onDetection;
                PrinterBackend.Instance.UsbCommunicationError -= onError;
            }
        }

        [Fact]
        public void ReadsVersionAndUniqueId()
        {
            Printer.Instance.cmdSelect(true);
            Assert.Equal("3.15", Printer.Instance.cmdGetVersion());
            string id = Printer.Instance.cmdGetUniqueId();
            // The ID is 16 two-digit uppercase hex bytes joined by dashes, 47 characters in all,
            // and a second read returns the same string.
            Assert.Matches("^[0-9A-F]{2}(-[0-9A-F]{2}){15}$", id);
            Assert.Equal(id, Printer.Instance.cmdGetUniqueId());
        }

        [Fact]
        public void StatusShowsFoilHeadPositionAndHeadError()
        {
            try
            {
                // The device must start online with foil present, and a torque of 40 leaves the
                // head down.
                Assert.True(Printer.Instance.isOnline());
                Assert.True(Printer.Instance.cmdSetTorqueForce(40));
                AutoResponse status = Printer.Instance.cmdRequestStatus();
                Assert.True(status.AutoStatus1.HeadPositionDown);
                Assert.True(status.AutoStatus1.PaperPresent);

                // Takes the foil out and sets a head error on the shared device; the finally block
                // undoes both.
                device.PaperPresent = false;
                device.HeadError = true;
                // The torque is set, but the status read after it shows the head error.
                Assert.False(Printer.Instance.cmdSetTorqueForce(0));
                status = Printer.Instance.cmdRequestStatus();
                Assert.True(status.AutoStatus1.HeadPositionUp);
                Assert.False(status.AutoStatus1.PaperPresent);
                Assert.True(status.AutoStatus1.HeadError);
            }
            finally
            {
                device.PaperPresent = true;
                device.HeadError = false;
            }
        }

        [Fact]
        public void ErrorBufferNamesTheErrorThePrinterHit()
        {
            Printer.Instance.cmdSelect(true);
            // The move itself reports success; the rejected position shows only in the error
            // buffer, which is read back as named flags.
            Assert.True(Printer.Instance.cmdMove(9000, 1000));
            Dictionary<string, bool> errors = Printer.Instance.cmdGetErrorBuffer().getDictionary();
            Assert.True(errors["CMD_ERROR_XYPOS_OUTSIDE_RANGE"]);
            Assert.False(errors["PRINTER_HEAD_ERROR"]);
        }

        [Fact]
        public void ServiceMenuRValueIsWrittenAndReadBack()
        {
            // The value is read back through two parameters. The value is then set to 2980, which
            // the service menu test in ToolsTests expects to see.
            Printer.Instance.cmdSetRValue(3100);
            Assert.Equal(3100, Printer.Instance.cmdRequestParameter(RequestParameters.CurrentRValue));
            Assert.Equal(3100, Printer.Instance.cmdRequestParameter(RequestParameters.TemC_Temperature));
            Printer.Instance.cmdSetRValue(2980);
        }

        [Fact]
        public void CalibratesAndSetsStepSizes()
        {
            // Runs the calibration commands in turn, each reporting success, then sets the step
            // size of axis index 1 and reads it back as yStepSize.
            Printer.Instance.cmdCalibrate();
            Assert.True(Printer.Instance.cmdCalibrationData(1000, 1000, 1004, 998));
            Assert.True(Printer.Instance.cmdReadCalibrationTorque(50));
            Assert.True(Printer.Instance.cmdCalculateCalibrationTorque(10, 10, 200, 100));
            Assert.True(Printer.Instance.cmdSetStepSize(1, 1200));
            Assert.Equal(1200, Printer.Instance.cmdGetStepSize().yStepSize);
        }

        [Fact]
        public void PrintsAJobOfSeveralBlocksAndCountsIt()
        {
            // Statistics from before the job, to compare the success count and printed length
            // after it.
            Statistics before = Printer.Instance.cmdRequestPrinterStatistics();
            Log success = new Log();
            ManualResetEvent logged = new ManualResetEvent(false);
            int sent = 0;
            // The success log and the sent line count are captured from backend events.
            PrinterBackend.SuccessLogEvent onLog = delegate(Log log) { success = log; logged.Set(); };
            PrinterBackend.PrintCommandCompletedEvent onSent = delegate(int lines) { sent = lines; };
            PrinterBackend.Instance.SuccessLogReceived += onLog;
            PrinterBackend.Instance.PrintCommandCompleted += onSent;
            try
            {
                Assert.True(Printer.Instance.generatePrint(Job(130)));
            }
            finally
            {
                // The handlers come off before the wait below, so the success log has to be raised
                // before generatePrint returns for logged to be set.
                PrinterBackend.Instance.SuccessLogReceived -= onLog;
                PrinterBackend.Instance.PrintCommandCompleted -= onSent;
            }
            Assert.True(logged.WaitOne(5000));
            Assert.Equal(130, sent);
            // 130 dot lines at 300 dpi are 11 mm.
            Assert.Equal(11, success.LengthPrinted);
            Assert.Equal(1000, success.YStart);
            Statistics after = Printer.Instance.cmdRequestPrinterStatistics();
            // One more successful session and 11 more millimetres printed.
            Assert.Equal(before.PrintingSessionsSuccess + 1, after.PrintingSessionsSuccess);
            Assert.Equal(before.LengthPrinted + 11, after.LengthPrinted);
        }

        [Fact]
        public void FoilTakenOutDuringAJobEndsItWithAnErrorLog()
        {
            ErrorLog error = new ErrorLog();
            ManualResetEvent logged = new ManualResetEvent(false);
            PrinterBackend.ErrorLogEvent onError = delegate(ErrorLog log) { error = log; logged.Set(); };
            // Takes the foil out once the host has refilled the printer's buffer mid-job.
            PrinterBackend.AutoResponseEvent trigger = WhilePrinting(delegate { device.PaperPresent = false; });
            PrinterBackend.Instance.ErrorLogReceived += onError;
            int logLength = GeneralLog().Length;
            try
            {
                // The return value is not checked; the test looks at the error log, the general
                // log, the status and the error buffer.
                Printer.Instance.generatePrint(Job(400));
                Assert.True(logged.WaitOne(5000));
                // The error log's first status byte must have bit 0x02 set.
                Assert.Equal(0x02, error.StatusByte1 & 0x02);
                // At 300 dpi the whole 400-line job would be 400 / 300 × 25.4 ≈ 33.9 mm, so this
                // range takes any length up to about the full job.
                Assert.InRange(error.LengthPrinted, 0, 33);
                Assert.Contains("Error log received", GeneralLog().Substring(logLength));
                Assert.False(Printer.Instance.cmdRequestStatus().AutoStatus1.PaperPresent);
                Assert.True(Printer.Instance.cmdGetErrorBuffer().getDictionary()["PRINTER_ERROR_FOIL_ERROR"]);
            }
            finally
            {
                PrinterBackend.Instance.AutoResponseReceived -= trigger;
                PrinterBackend.Instance.ErrorLogReceived -= onError;
                // Puts the foil back after the trigger is removed, so no later status can take it
                // out again.
                device.PaperPresent = true;
            }
        }

        [Fact]
        public void HeadErrorDuringAJobStopsItAndNamesTheError()
        {
            // Head-down error count from before the job; the failed job must raise it by one.
            uint headErrors = Printer.Instance.cmdRequestPrinterStatistics().HeadDownErrors;
            // Sets the head error once the job is under way.
            PrinterBackend.AutoResponseEvent trigger = WhilePrinting(delegate { device.HeadError = true; });
            try
            {
                // The job runs on this thread, so the dialog's modal loop runs the user's timer.
                using (DialogUser user = new DialogUser("OK"))
                {
                    Assert.False(Printer.Instance.generatePrint(Job(400)));
                    // Exactly one dialog appears, and its visible texts, joined by "|", name the
                    // head error.
                    Assert.Equal(1, user.FormsSeen);
                    Assert.Contains("Printer head error|PRINTER HEAD ERROR", user.Shown);
                }
            }
            finally
            {
                PrinterBackend.Instance.AutoResponseReceived -= trigger;
                device.HeadError = false;
            }
            Assert.Equal(headErrors + 1, Printer.Instance.cmdRequestPrinterStatistics().HeadDownErrors);
        }

        [Fact]
        public void StopDuringAJobEndsItOnceThePrinterRunsOutOfLines()
        {
            ErrorLog error = new ErrorLog();
            ManualResetEvent logged = new ManualResetEvent(false);
            PrinterBackend.ErrorLogEvent onError = delegate(ErrorLog log) { error = log; logged.Set(); };
            // Stops the job from inside the status handler, setting the stop flag before calling
            // StopPrinting.
            PrinterBackend.AutoResponseEvent trigger = WhilePrinting(delegate
            {
                Printer.Instance.bStopPrinting = true;
                Printer.Instance.StopPrinting();
            });
            PrinterBackend.Instance.ErrorLogReceived += onError;
            try
            {
                // A stop counts as success once the step under way has finished.
                Assert.True(Printer.Instance.generatePrint(Job(400)));
                Assert.True(logged.WaitOne(5000));
                Assert.InRange(error.LengthPrinted, 0, 33);
                // With the job stopped, the printer runs out of lines, and the error buffer
                // reports an empty printing buffer.
                Assert.True(Printer.Instance.cmdGetErrorBuffer().getDictionary()["CMD_ERROR_PRINTING_BUFFER_EMPTY"]);
            }
            finally
            {
                PrinterBackend.Instance.AutoResponseReceived -= trigger;
                PrinterBackend.Instance.ErrorLogReceived -= onError;
                // The stop flag is cleared so it does not carry over into later jobs.
                Printer.Instance.bStopPrinting = false;
            }
        }

        [Fact]
        public void ValuesOutsideTheCommandsRangesAreRefusedBeforeSending()
        {
            // Each value is refused with ArgumentException before anything is sent; for
            // comparison, speed 25, R-values 2980 and 3100 and step-size index 1 are accepted
            // elsewhere in this class.
            Assert.Throws<ArgumentException>(() => PrinterBackend.Instance.SetMaxSpeed(30));
            Assert.Throws<ArgumentException>(() => Printer.Instance.cmdSetRValue(1500));
            Assert.Throws<ArgumentException>(() => Printer.Instance.cmdSetStepSize(3, 1000));
        }
    }
}
