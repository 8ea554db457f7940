/*
 * Holds five boolean flags for printer status byte 3 and renders them as one pipe-separated line.
 * The foil motor state and the torque sensor calibration state always appear. The timeout,
 * slave-processor and parameter flags appear only when set.
 */
using System;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Contains Printer Status Byte 3 flags.
    /// </summary>
    public struct AutoStatus3
    {
        private bool usbInRequestTimeout;
        /// <summary>
        /// Set when the IN endpoint request has expired.
        /// </summary>
        public bool UsbInRequestTimeout
        {
            get { return usbInRequestTimeout; }
            set { usbInRequestTimeout = value; }
        }

        private bool slaveProcessorUnresponsive;
        /// <summary>
        /// set when the PrinterHead slave processor is unresponsive.
        /// </summary>
        public bool SlaveProcessorUnresponsive
        {
            get { return slaveProcessorUnresponsive; }
            set { slaveProcessorUnresponsive = value; }
        }

        private bool foilMotorEnabled;
        public bool FoilMotorEnabled
        {
            get { return foilMotorEnabled; }
            set { foilMotorEnabled = value; }
        }

        private bool parameterError;
        public bool ParameterError
        {
            get { return parameterError; }
            set { parameterError = value; }
        }

        private bool torqueSensorCalibrated;
        public bool TorqueSensorCalibrated
        {
            get { return torqueSensorCalibrated; }
            set { torqueSensorCalibrated = value; }
        }

        /// <summary>
        /// Gets Printer Status Byte 3.
        /// </summary>
        public override string ToString()
        {
            string statusByte3 = string.Empty;

            if (UsbInRequestTimeout)
                statusByte3 += "Usb In Request Timed Out";

            if (SlaveProcessorUnresponsive)
            {
                statusByte3 += string.IsNullOrEmpty(statusByte3) ? "" : " | ";
                statusByte3 += "Slave Processor Unresponsive";
            }

            // The first two flags may have left the string empty, so the separator depends on
            // that. Once the foil motor text is added, the string is never empty again.
            statusByte3 += string.IsNullOrEmpty(statusByte3) ? "" : " | ";
            statusByte3 += "Foil Motor " + (FoilMotorEnabled ? "Enabled" : "Disabled");

            if (ParameterError)
                statusByte3 += " | Parameter Error";

            // This is always the last segment, and its leading separator is safe because the foil
            // motor text is already present. For example, with only ParameterError set, the result
            // is "Foil Motor Disabled | Parameter Error | Torque Sensor Uncalibrated".
            statusByte3 += " | Torque Sensor " + (TorqueSensorCalibrated ? "Calibrated" : "Uncalibrated");

            return statusByte3;
        }
    }
}
