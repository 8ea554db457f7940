/*
 * Plain value holder for seven uint printer counters, each with a get and set accessor that has no
 * extra logic. ToString writes all seven in a fixed order as comma-separated "Label: value" pairs.
 * As a struct, a default instance has every counter at zero.
 */
namespace Veldetro.PrintingComponent
{
    public struct Statistics
    {
        private uint _numberOfPowerUps;
        public uint NumberOfPowerUps
        {
            get { return _numberOfPowerUps; }
            set { _numberOfPowerUps = value; }
        }

        private uint _onlineHours;
        public uint OnlineHours
        {
            get { return _onlineHours; }
            set { _onlineHours = value; }
        }

        private uint _printingSessions;
        public uint PrintingSessions
        {
            get { return _printingSessions; }
            set { _printingSessions = value; }
        }

        private uint _printingSessionsSuccess;
        public uint PrintingSessionsSuccess
        {
            get { return _printingSessionsSuccess; }
            set { _printingSessionsSuccess = value; }
        }

        private uint _headDownErrors;
        public uint HeadDownErrors
        {
            get { return _headDownErrors; }
            set { _headDownErrors = value; }
        }

        /// <summary>
        /// A uint can hold far larger totals than the ushort LengthPrinted in Log and ErrorLog.
        /// </summary>
        private uint _lengthPrinted;
        public uint LengthPrinted
        {
            get { return _lengthPrinted; }
            set { _lengthPrinted = value; }
        }

        private uint _flashLogErrors;
        public uint FlashLogErrors
        {
            get { return _flashLogErrors; }
            set { _flashLogErrors = value; }
        }

        /// <summary>
        /// Gets the printer statistics as a string.
        /// </summary>
        public override string ToString()
        {
            // Reading the backing fields gives the same values as the properties, since the
            // accessors add nothing. A default instance yields "Number of Power Ups: 0, Online
            // Hours: 0, Printing Sessions: 0, Printing Sessions Success: 0, Head Down Errors: 0,
            // Length Printed: 0, Flash Log Errors: 0".
            string statistics = "Number of Power Ups: " + _numberOfPowerUps.ToString();
            statistics += ", Online Hours: " + _onlineHours.ToString();
            statistics += ", Printing Sessions: " + _printingSessions.ToString();
            statistics += ", Printing Sessions Success: " + _printingSessionsSuccess.ToString();
            statistics += ", Head Down Errors: " + _headDownErrors.ToString();
            statistics += ", Length Printed: " + _lengthPrinted.ToString();
            statistics += ", Flash Log Errors: " + _flashLogErrors.ToString();

            return statistics;
        }

    }
}
