using System;
using Veldetro.PrintingComponent;

namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Contains the error log of the printer
    /// </summary>
    public struct ErrorLog
    {
        #region Statistics
        
        private uint numberOfPowerUps;
        /// <summary>
        /// Powe up count assoicated with the error
        /// </summary>
        public uint NumberOfPowerUps
        {
            get { return numberOfPowerUps; }
            set { numberOfPowerUps = value; }
        }

        private uint onlineHours;
        /// <summary>
        /// Online hours associated with the error
        /// </summary>
        public uint OnlineHours
        {
            get { return onlineHours; }
            set { onlineHours = value; }
        }

        private uint printingSessionsSuccess;
        /// <summary>
        /// Number of successful printing session
        /// </summary>
        public uint PrintingSessionsSuccess
        {
            get { return printingSessionsSuccess; }
            set { printingSessionsSuccess = value; }
        }

        #endregion

        #region Printing Parameters

        private ushort lengthPrinted;
        /// <summary>
        /// Length printed in mm
        /// </summary>
        public ushort LengthPrinted
        {
            get { return lengthPrinted; }
            set { lengthPrinted = value; }
        }

        private ushort xStart;
        /// <summary>
        /// X position at start of printing
        /// </summary>
        public ushort XStart
        {
            get { return xStart; }
            set { xStart = value; }
        }

        private ushort yStart;
        /// <summary>
        /// Y position at start of printing
        /// </summary>
        public ushort YStart
        {
            get { return yStart; }
            set { yStart = value; }
        }

        private ushort zStart;
        /// <summary>
        /// Z position at start of printing
        /// </summary>
        public ushort ZStart
        {
            get { return zStart; }
            set { zStart = value; }
        }

        private byte torgueMax;
        /// <summary>
        /// The maximum torque value captured whilst printing
        /// </summary>
        public byte TorgueMax
        {
            get { return torgueMax; }
            set { torgueMax = value; }
        }

        private byte torgueMin;
        /// <summary>
        /// The minimum torque value captured whilst printing
        /// </summary>
        public byte TorgueMin
        {
            get { return torgueMin; }
            set { torgueMin = value; }
        }

        private byte tempStart;
        /// <summary>
        /// The temperature of the print head when printing started
        /// </summary>
        public byte TempStart
        {
            get { return tempStart; }
            set { tempStart = value; }
        }

        private byte tempEnd;
        /// <summary>
        /// The temperature of the print head when printing ended
        /// </summary>
        public byte TempEnd
        {
            get { return tempEnd; }
            set { tempEnd = value; }
        }

        private byte tempMax;
        /// <summary>
        /// The maximum temperature captured whilst printing
        /// </summary>
        public byte TempMax
        {
            get { return tempMax; }
            set { tempMax = value; }
        }

        #endregion

        #region Error State

        private byte statusByte1;
        /// <summary>
        /// The printer status bytes when the error occurred.
        /// </summary>
        public byte StatusByte1
        {
            get { return statusByte1; }
            set { statusByte1 = value; }
        }

        private byte statusByte2;
        /// <summary>
        /// The printer status bytes when the error occurred.
        /// </summary>
        public byte StatusByte2
        {
            get { return statusByte2; }
            set { statusByte2 = value; }
        }

        #endregion

        #region Printer Info

        /// <summary>
        /// Stays null until set; getStringDescription passes it to BitConverter.ToString, which
        /// throws on null.
        /// </summary>
        private byte[] uniqueID;
        /// <summary>
        /// Unique ID number of printer with error log
        /// </summary>
        public byte[] UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }

        #endregion

        #region Validation

        private byte crc;
        /// <summary>
        /// CRC value
        /// </summary>
        public byte CRC
        {
            get { return crc; }
            set { crc = value; }
        }

        #endregion

        #region Raw Bytes

        /// <summary>
        /// Same rule as UniqueID: must be assigned before getStringDescription is called.
        /// </summary>
        private byte[] rawBytes;        
        /// <summary>
        /// Raw error log
        /// </summary>
        public byte[] RawBytes
        {
            get { return rawBytes; }
            set { rawBytes = value; }
        }

        #endregion

        /// <summary>
        /// Retrieves the string description of an error log
        /// </summary>
        /// <returns>Contents of an error log</returns>
        public string getStringDescription()
        {

            string tmp = "\r\nNumberOfPowerUps: " + NumberOfPowerUps;
            tmp += "\r\nOnlineHours: " + OnlineHours;
            tmp += "\r\nPrintingSessionsSuccess: " + PrintingSessionsSuccess;
            tmp += "\r\nLengthPrinted: " + LengthPrinted;
            tmp += "\r\nXStart: " + XStart;
            tmp += "\r\nYStart: " + YStart;
            tmp += "\r\nZStart: " + ZStart;
            tmp += "\r\nTempStart: " + TempStart;
            tmp += "\r\nTempEnd: " + TempEnd;
            tmp += "\r\nTempMax: " + TempMax;
            tmp += "\r\nTorqueMax: " + TorgueMax;
            tmp += "\r\nTorqueMin: " + TorgueMin;
            tmp += "\r\nStatusByte1: " + StatusByte1;
            tmp += "\r\nStatusByte2: " + StatusByte2;
            tmp += "\r\nUniqueID: " + System.BitConverter.ToString(UniqueID);
            tmp += "\r\nCRC: " + CRC;
            tmp += "\r\nRawBytes: " + System.BitConverter.ToString(RawBytes);
            return tmp;
        }
    }
}
