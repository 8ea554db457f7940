namespace Veldetro.PrintingComponent
{
    /// <summary>
    /// Value type holding one print record; each field is a raw device unit with no scaling applied
    /// here.
    /// </summary>
    public struct Log
    {
        private ushort xStart;
        /// <summary>
        /// The X-Axis start position.
        /// </summary>
        public ushort XStart
        {
            get { return xStart; }
            set { xStart = value; }
        }

        private ushort yStart;
        /// <summary>
        /// The Y-Axis start position.
        /// </summary>
        public ushort YStart
        {
            get { return yStart; }
            set { yStart = value; }
        }

        private ushort zStart;
        /// <summary>
        /// The Z-Axis start position.
        /// </summary>
        public ushort ZStart
        {
            get { return zStart; }
            set { zStart = value; }
        }

        /// <summary>
        /// A ushort caps this at 65535, unlike the uint total in Statistics.
        /// </summary>
        private ushort lengthPrinted;
        /// <summary>
        /// The distance printed in Y(mm)
        /// </summary>
        public ushort LengthPrinted
        {
            get { return lengthPrinted; }
            set { lengthPrinted = value; }
        }

        /// <summary>
        /// The spelling "Torgue" is part of the public surface, so renaming breaks callers.
        /// </summary>
        private byte torgueMax;
        /// <summary>
        /// The torque sensor maximum value.
        /// </summary>
        public byte TorgueMax
        {
            get { return torgueMax; }
            set { torgueMax = value; }
        }

        private byte torgueMin;
        /// <summary>
        /// The torque sensor minimum value.
        /// </summary>
        public byte TorgueMin
        {
            get { return torgueMin; }
            set { torgueMin = value; }
        }


        private byte tempStart;
        /// <summary>
        /// The temperature at the start of printing
        /// </summary>
        public byte TempStart
        {
            get { return tempStart; }
            set { tempStart = value; }
        }

        private byte tempEnd;
        /// <summary>
        /// The temperature at the end of printing
        /// </summary>
        public byte TempEnd
        {
            get { return tempEnd; }
            set { tempEnd = value; }
        }

        private byte tempMax;
        /// <summary>
        /// The maximum temperature of the printer head.
        /// </summary>
        public byte TempMax
        {
            get { return tempMax; }
            set { tempMax = value; }
        }

    }
}
