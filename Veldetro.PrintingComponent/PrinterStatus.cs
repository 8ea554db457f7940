using System;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Holds status flags and the dot check payload. This class only carries the values; it does no
    /// parsing itself.
    /// </summary>
    public class PrinterStatus
    {
        /// <summary>
        ///     Near end of foil sensor
        /// </summary>
        public bool NearEnd { get; set; }

        /// <summary>
        ///     Paper presence sensor
        /// </summary>
        public bool Paper { get; set; }

        /// <summary>
        ///     Temperature reached?
        /// </summary>
        public bool Temperature { get; set; }

        /// <summary>
        ///     Head error?
        /// </summary>
        public bool HeadError { get; set; }

        /// <summary>
        ///     Is printer offline?
        /// </summary>
        public bool Offline { get; set; }

        /// <summary>
        ///     Head position open?
        /// </summary>
        public bool HeadPosition { get; set; }

        /// <summary>
        ///     Heads is up?
        /// </summary>
        public bool HeadUp { get; set; }

        /// <summary>
        ///     What is the setting for auto response mode?
        /// </summary>
        public bool AutoResponseEnabled { get; set; }

        /// <summary>
        ///     Did the printer discard some lines?
        /// </summary>
        public bool DiscardedPrintLines { get; set; }

        /// <summary>
        ///     Did it fail the dot check?
        /// </summary>
        public bool DotErrorBad { get; set; }

        /// <summary>
        ///     With null if not bad otherwise with payload
        /// </summary>
        public byte[] DotCheckStatusBad { get; set; }

        /// <summary>
        /// Returns count bits of b starting at bit offset, moved down to bit 0. For example
        /// GetBits(0xB4, 2, 3) gives (0xB4 &gt;&gt; 2) &amp; 0x7 = 5. Count is meant to be 1 to 8.
        /// </summary>
        public static int GetBits(Byte b, Int32 offset, Int32 count)
        {
            return ((b >> offset) & ((1 << count) - 1));
        }
    }
}
