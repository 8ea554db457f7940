namespace Veldetro.PrintingComponent
{
    public delegate void PrinterStatusDelegate(string tmpStatus);

    /// <summary>
    /// Codes are not contiguous: 9 to 28 and 30 are unused here, so do not renumber.
    /// </summary>
    public enum RequestParameters
    {
        XPosition = 0,
        YPosition = 1,
        ZPosition = 2,
        Torque = 3,
        TorqueOffset = 4,
        BurnTime = 5,
        CalibratedLengthY = 6,
        CalibratedLengthX = 7,
        RequestHomeSensors = 8,
        RequestUserButtonStatus = 29,
        RequestEdgeADLevel = 31,
        RequestRValue = 32,
        // Names the callers use: the print buttons and edge bits, and the R-value that the
        // service menu shows and the printhead calibration corrects the burn time with.
        CMD_PRINTBUTTONS = RequestUserButtonStatus,
        CurrentRValue = RequestRValue,
        TemC_Temperature = RequestRValue,
    }
}
