/*
 * Declares a void callback type that receives one int progress value.
 */
namespace Veldetro.PrintingComponent
{
    public delegate void PrintingProgressDelegate(int tmpPercentageDone);
}
