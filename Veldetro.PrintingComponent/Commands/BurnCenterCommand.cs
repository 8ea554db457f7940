namespace Veldetro.PrintingComponent.Commands
{
    /// <summary>
    /// Holds one burn-center value fixed at construction; no setter exists, so a changed value
    /// needs a new command.
    /// </summary>
    public class BurnCenterCommand : PrinterCommand
    {
        #region Fields

        /// <summary>
        /// Unsigned 16-bit, so the value is always 0 to 65535.
        /// </summary>
        private ushort mBurnCenter;

        #endregion // Fields

        #region BurnCenterCommand

        public BurnCenterCommand(ushort tmpBurnCenter)
        {
            this.mBurnCenter = tmpBurnCenter;
        }

        #endregion // BurnCenterCommand

        #region Operations

        /// <summary>
        /// Return the command description as string.
        /// </summary>
        public override string getStringDescription()
        {
            // The number is appended in decimal, e.g. 300 gives "BurnCenter: 300".
            return "BurnCenter: " + this.mBurnCenter;
        }

        /// <summary>
        /// Get the stored burn center.
        /// </summary>
        /// <returns>ushort: burn center value.</returns>
        public ushort getBurnCenter()
        {
            return this.mBurnCenter;
        }

        #endregion // Operations
    }
}
