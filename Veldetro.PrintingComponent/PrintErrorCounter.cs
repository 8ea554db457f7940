/*
 * Six public error tallies that callers read and change directly, plus one setter that gives all
 * of them the same value.
 */
namespace Veldetro.PrintingComponent
{
    public class PrintErrorCounter
    {
        public int CommandErrorCounter;
        public int IllegalCommandCounter;
        public int FoilMotorErrorCounter;
        public int TorqueSensorErrorCounter;
        public int UsbInTimeoutErrorCounter;
        public int MotorEnabledErrorCounter;

        /// <summary>
        /// Write-only: assigning a value, as in All = 0, sets all six counters at once; there is no
        /// getter.
        /// </summary>
        public int All
        {
            set
            {
                CommandErrorCounter = value;
                IllegalCommandCounter = value;
                FoilMotorErrorCounter = value;
                TorqueSensorErrorCounter = value;
                UsbInTimeoutErrorCounter = value;
                MotorEnabledErrorCounter = value;
            }
        }
    }
}
