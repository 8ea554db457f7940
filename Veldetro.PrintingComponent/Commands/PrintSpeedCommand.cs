namespace Veldetro.PrintingComponent.Commands
{
    /// <summary>
    /// This command is sent to the printer to change the speed that it prints
    /// its barcode at.
    /// </summary>
    public class PrintSpeedCommand : PrinterCommand
    {
        /// <summary>
        /// Creates a new Print Speed Command. 
        /// </summary>
        /// <param name="tmpPrintSpeed">The Print speed that the printer will prints it's barcode at</param>
        public PrintSpeedCommand(byte tmpPrintSpeed)
        {
            // Stored unchanged; this class does no range check on the speed.
            mPrintSpeed = tmpPrintSpeed;
        }
        byte mPrintSpeed;

        /// <summary>
        /// Gives text such as "Print Speed: 5".
        /// </summary>
        public override string getStringDescription()
        {
            return "Print Speed: " + mPrintSpeed;
        }

        public byte getPrintSpeed()
        {
            return mPrintSpeed;
        }
    }
}
