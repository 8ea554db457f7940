/*
 * Declares callback types for a connection flag and an error message.
 */
namespace Veldetro.PrintingComponent
{
    public delegate void USBDeviceDetectionDelegate(bool connected);

    public delegate void UsbCommunicationErrorDelegate(string message);
}
