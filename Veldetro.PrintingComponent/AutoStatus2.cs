/*
 * Holds eight boolean flags for printer status byte 2 and turns them into one pipe-separated line.
 * ToString names only the flags that are set, except the timed-interval flag, which it always
 * reports as Enabled or Disabled. Default values leave every flag false.
 */
using System;

namespace Veldetro.PrintingComponent
{
    public struct AutoStatus2
    {
        private bool noCalibrationData;
        public bool NoCalibrationData
        {
            get { return noCalibrationData; }
            set { noCalibrationData = value; }
        }

        private bool statisticsFlashError;
        public bool StatisticsFlashError
        {
            get { return statisticsFlashError; }
            set { statisticsFlashError = value; }
        }

        /// <summary>
        /// This is the only flag here that ToString reports in both states, so it anchors every
        /// result string.
        /// </summary>
        private bool autoResponseTimedIntervalEnabled;
        public bool AutoResponseTimedIntervalEnabled
        {
            get { return autoResponseTimedIntervalEnabled; }
            set { autoResponseTimedIntervalEnabled = value; }
        }

        private bool commandError;
        public bool CommandError
        {
            get { return commandError; }
            set { commandError = value; }
        }

        private bool illegalPrintCommand;
        public bool IllegalPrintCommand
        {
            get { return illegalPrintCommand; }
            set { illegalPrintCommand = value; }
        }

        private bool foilMotorError;
        public bool FoilMotorError
        {
            get { return foilMotorError; }
            set { foilMotorError = value; }
        }

        private bool printBufferOverFlown;
        public bool PrintBufferOverFlown
        {
            get { return printBufferOverFlown; }
            set { printBufferOverFlown = value; }
        }

        private bool torqueSensorError;
        public bool TorqueSensorError
        {
            get { return torqueSensorError; }
            set { torqueSensorError = value; }
        }

        /// <summary>
        /// The order of segments is fixed: calibration, statistics flash, timed interval, then the
        /// four error flags. For example, with NoCalibrationData and CommandError set, the result
        /// is "No Calibration Data | Auto Response Timed Interval Disabled | Command Error".
        /// </summary>
        public override string ToString()
        {
            string statusByte2 = string.Empty;

            if (NoCalibrationData)
                statusByte2 += "No Calibration Data";

            if (StatisticsFlashError)
            {
                statusByte2 += string.IsNullOrEmpty(statusByte2) ? "" : " | ";
                statusByte2 += "Statistics Flash Error";
            }

            // A separator goes in only when an earlier flag wrote text, which avoids a leading " |
            // ". After this step the string is never empty, so the later flags prepend " | "
            // without checking.
            statusByte2 += string.IsNullOrEmpty(statusByte2) ? "" : " | ";
            statusByte2 += "Auto Response Timed Interval " + (AutoResponseTimedIntervalEnabled ? "Enabled" : "Disabled");

            if (CommandError)
                statusByte2 += " | Command Error";

            if (IllegalPrintCommand)
                statusByte2 += " | Illegal Print Command";

            if (FoilMotorError)
                statusByte2 += " | Foil Motor Error";

            if (PrintBufferOverFlown)
                statusByte2 += " | Print Buffer Overflown";

            if (TorqueSensorError)
                statusByte2 += " | Torque Sensor Error";

            return statusByte2;
        }
    }
}
