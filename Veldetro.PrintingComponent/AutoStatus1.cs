using System;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Contains Printer Status Byte 1 flags.
    /// </summary>
    public struct AutoStatus1
    {
        private bool dotStatusError;
        /// <summary>
        /// Set when none of the printer head's dots are printing.
        /// </summary>
        public bool DotStatusError
        {
            get { return dotStatusError; }
            set { dotStatusError = value; }
        }

        private bool paperPresent;
        /// <summary>
        /// Paper present when the paper empty switch is closed.
        /// </summary>
        public bool PaperPresent
        {
            get { return paperPresent; }
            set { paperPresent = value; }
        }

        private bool temperatureTooHot;
        /// <summary>
        /// Set when the printer head drive temperature goes above 60??.
        /// </summary>
        public bool TemperatureTooHot
        {
            get { return temperatureTooHot; }
            set { temperatureTooHot = value; }
        }

        private bool headError;
        /// <summary>
        /// Set when the printer has detected a head connection error or electrical short.
        /// </summary>
        public bool HeadError
        {
            get { return headError; }
            set { headError = value; }
        }
        
        private bool online;
        /// <summary>
        /// Off-line allows the user to limit commands that the PrinterManager can send to the printer.
        /// </summary>
        public bool Online
        {
            get { return online; }
            set { online = value; }
        }

        private bool headPositionDown;
        /// <summary>
        /// Set when the printer sensors detect the printer head in the down position.
        /// </summary>
        public bool HeadPositionDown
        {
            get { return headPositionDown; }
            set { headPositionDown = value; }
        }

        private bool headPositionUp;
        /// <summary>
        /// Set when the printer sensors detect the printer head in the up position.
        /// </summary>
        public bool HeadPositionUp
        {
            get { return headPositionUp; }
            set { headPositionUp = value; }
        }

        private bool logFlashCorrupted;
        /// <summary>
        /// Set when the statistics flash table fails to respond to read or write requests.
        /// </summary>
        public bool LogFlashCorrupted
        {
            get { return logFlashCorrupted; }
            set { logFlashCorrupted = value; }
        }

        /// <summary>
        /// Gets Printer Status Byte 1.
        /// </summary>
        public override string ToString()
        {
            // Only the first conditional part may start the text, so each later part adds " | "
            // only if the text is not empty.
            string statusByte1 = string.Empty;

            if (DotStatusError)
            {
                statusByte1 += "Dot Error";
            }

            // Reported when paper is missing, so the default false value reads as "No Foil Paper".
            if (!PaperPresent)
            {
                statusByte1 += string.IsNullOrEmpty(statusByte1) ? "" : " | ";
                statusByte1 += "No Foil Paper";
            }

            if (TemperatureTooHot)
            {
                statusByte1 += string.IsNullOrEmpty(statusByte1) ? "" : " | ";
                statusByte1 += "Temperature Too Hot";
            }

            if (HeadError)
            {
                statusByte1 += string.IsNullOrEmpty(statusByte1) ? "" : " | ";
                statusByte1 += "Head Error";
            }

            // Online or Offline is always written, so from here on every part can safely start
            // with " | ".
            statusByte1 += string.IsNullOrEmpty(statusByte1) ? "" : " | ";
            statusByte1 += Online ? "Online" : "Offline";

            // Up takes priority: if both up and down are set, only "Head Up" is shown, and if
            // neither is set, nothing is shown.
            if (HeadPositionUp)
            {
                statusByte1 += " | Head Up";
            }
            else if (HeadPositionDown)
            {
                statusByte1 += " | Head Down";
            }

            if (LogFlashCorrupted)
            {
                statusByte1 += " | Log Flash Corrupted";
            }

            return statusByte1;
        }
    }
}
