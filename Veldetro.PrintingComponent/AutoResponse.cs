/*
 * Bundles the three printer status flag sets with a byte count of dot lines in the printer buffer,
 * and renders them as one readable line. ToString asks each status struct for its own text,
 * appends " | " after each non-empty one, and ends with the dot-line count. As a struct, it is
 * copied by value on every assignment.
 */
using System;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Contains the printer Auto Response Status.
    /// </summary>
    public struct AutoResponse
    {
        private AutoStatus1 autoStatus1;
        /// <summary>
        /// Printer Status Byte 1.
        /// </summary>
        public AutoStatus1 AutoStatus1
        {
            get { return autoStatus1; }
            set { autoStatus1 = value; }
        }

        private AutoStatus2 autoStatus2;
        /// <summary>
        /// Printer Status Byte 2.
        /// </summary>
        public AutoStatus2 AutoStatus2
        {
            get { return autoStatus2; }
            set { autoStatus2 = value; }
        }

        private AutoStatus3 autoStatus3;
        /// <summary>
        /// Printer Status Byte 3.
        /// </summary>
        public AutoStatus3 AutoStatus3
        {
            get { return autoStatus3; }
            set { autoStatus3 = value; }
        }

        private byte dotLinesInPrinterBuffer;
        public byte DotLinesInPrinterBuffer
        {
            get { return dotLinesInPrinterBuffer; }
            set { dotLinesInPrinterBuffer = value; }
        }

        /// <summary>
        /// Each of the three status ToString results always holds at least an online,
        /// timed-interval or foil-motor segment, so all three appear. For example, a default
        /// instance with 5 dot lines gives "No Foil Paper | Offline | Auto Response Timed Interval
        /// Disabled | Foil Motor Disabled | Torque Sensor Uncalibrated | Number of Dot Lines = 5".
        /// </summary>
        public override string ToString()
        {
            string status = string.Empty;

            if (!string.IsNullOrEmpty(AutoStatus1.ToString()))
                status += AutoStatus1.ToString() + " | ";

            if (!string.IsNullOrEmpty(AutoStatus2.ToString()))
                status += AutoStatus2.ToString() + " | ";

            if (!string.IsNullOrEmpty(AutoStatus3.ToString()))
                status += AutoStatus3.ToString() + " | ";

            status += "Number of Dot Lines = " + DotLinesInPrinterBuffer;

            return status;
        }
    }
}
