// Stand-in for the printer's USB driver layer, Module1, which UniprinterDevice (004) calls. This
// machine has no printer: the "device" on the cable is SimulatedPrinter (beside this file). Writes go
// to it, its replies are read back one whole packet at a time, and the detection thread reports its
// attach and detach to UniprinterDevice.UsbConnected.
using System;
using System.Threading;

namespace SolnoLix
{
    public static class Module1
    {
        /// <summary>
        /// The printer on the cable. A test changes its state as a person would at the printer.
        /// </summary>
        public static readonly SimulatedPrinter Device = new SimulatedPrinter();

        internal const int MaxPacketSize = 512;
        private const int ERROR_DEVICE_NOT_CONNECTED = 1167;
        private const int ERROR_OPERATION_ABORTED = 995;

        private static int openHandle;
        private static int lastHandle;
        private static bool readerReleased;
        private static bool stopDetection;

        /// <summary>
        /// Opens the attached device and gives its handle and pipes; false when none is attached.
        /// </summary>
        public static bool OpenDevice(ref IntPtr winUsbHandle, ref byte inputPipeId, ref byte outputPipeId)
        {
            lock (Device.Sync)
            {
                openHandle = Device.Attached ? ++lastHandle : 0;
                readerReleased = false;
                Device.Replies.Clear();
                winUsbHandle = new IntPtr(openHandle);
                inputPipeId = 0x81;
                outputPipeId = 0x02;
                return openHandle != 0;
            }
        }

        /// <summary>
        /// Waits for the device's next packet and copies it into buffer; returns its length.
        /// </summary>
        public static uint ReadPipe(IntPtr winUsbHandle, byte pipeId, byte[] buffer)
        {
            lock (Device.Sync)
            {
                while (Device.Replies.Count == 0)
                {
                    CheckHandle(winUsbHandle, false);
                    if (readerReleased)
                        throw new UsbCommunicationException("ReadPipe aborted: reader pipe released. ", "", false, ERROR_OPERATION_ABORTED);
                    Monitor.Wait(Device.Sync);
                }
                byte[] packet = Device.Replies.Dequeue();
                Array.Copy(packet, buffer, packet.Length);
                return (uint)packet.Length;
            }
        }

        /// <summary>
        /// Hands length bytes of buffer from offset to the device as one transfer.
        /// </summary>
        public static uint WritePipe(IntPtr winUsbHandle, byte pipeId, byte[] buffer, uint offset, uint length)
        {
            lock (Device.Sync)
            {
                CheckHandle(winUsbHandle, true);
                byte[] data = new byte[length];
                Array.Copy(buffer, offset, data, 0, length);
                Device.Receive(data);
                return length;
            }
        }

        /// <summary>
        /// Ends a read that is waiting, so the reading thread can stop.
        /// </summary>
        public static void ReleaseReaderPipe(IntPtr winUsbHandle, byte pipeId)
        {
            lock (Device.Sync)
            {
                readerReleased = true;
                Monitor.PulseAll(Device.Sync);
            }
        }

        /// <summary>
        /// The detection thread: reports each attach and detach of the device. On a detach the
        /// handle closes only after UniprinterDevice has been told, so a read that fails then is
        /// not taken for a communication error.
        /// </summary>
        public static void UsbDetectionThread()
        {
            bool reported;
            lock (Device.Sync)
                reported = openHandle != 0;
            while (true)
            {
                lock (Device.Sync)
                {
                    while (!stopDetection && Device.Attached == reported)
                        Monitor.Wait(Device.Sync);
                    if (stopDetection)
                        return;
                    reported = Device.Attached;
                }
                UniprinterDevice.UniprinterDeviceInstance.UsbConnected(reported);
                if (!reported)
                    lock (Device.Sync)
                    {
                        openHandle = 0;
                        Monitor.PulseAll(Device.Sync);
                    }
            }
        }

        public static void StopUsbDetectionThread()
        {
            lock (Device.Sync)
            {
                stopDetection = true;
                Monitor.PulseAll(Device.Sync);
            }
        }

        /// <summary>
        /// A write fails as soon as the cable is out; a read only once the detach has closed the
        /// handle.
        /// </summary>
        private static void CheckHandle(IntPtr winUsbHandle, bool writing)
        {
            if (openHandle == 0 || winUsbHandle.ToInt32() != openHandle || (writing && !Device.Attached))
                throw new UsbCommunicationException("USB device not connected. ", "The printer is not connected. Please check the USB cable and the power of the printer.", true, ERROR_DEVICE_NOT_CONNECTED);
        }
    }
}
