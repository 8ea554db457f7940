using System;
using System.Threading;

namespace SolnoLix
{
    /// <summary>
    /// The half of UniprinterDevice that works the driver layer (Module1): it opens the device,
    /// reads its packets on a thread of its own and writes the commands.
    /// </summary>
    public partial class UniprinterDevice
    {
        /// <summary>
        /// Opens the device and keeps Connected. The first call (from Instance) also starts the
        /// reading and the detection threads; a re-attach (from UsbConnected) only opens the device
        /// again, and the reading thread goes on once waitForReconnect is set.
        /// </summary>
        private void Initialize(bool firstTime)
        {
            this.Connected = Module1.OpenDevice(ref WinUsbHandle, ref InputPipeId, ref OutputPipeId);
            if (firstTime)
            {
                readingThread = new Thread(ReadPackets);
                readingThread.IsBackground = true;
                readingThread.Start();
                detectionThread = new Thread(Module1.UsbDetectionThread);
                detectionThread.IsBackground = true;
                detectionThread.Start();
            }
        }

        /// <summary>
        /// The reading thread: raises UsbDataReceived with each packet read. A failed read on the
        /// handle still in use is a communication error; a read on a handle that a detach closed
        /// is not. Either way the thread waits for the device to be opened again.
        /// </summary>
        private void ReadPackets()
        {
            byte[] buffer = new byte[Module1.MaxPacketSize];
            while (!bStopThread)
            {
                if (!this.Connected)
                {
                    waitForReconnect.WaitOne();
                    continue;
                }
                IntPtr handle = WinUsbHandle;
                uint length;
                try
                {
                    length = Module1.ReadPipe(handle, InputPipeId, buffer);
                }
                catch (UsbCommunicationException e)
                {
                    if (bStopThread)
                        return;
                    if (this.Connected && handle == WinUsbHandle)
                        this.raise_UsbCommunicationError(e.Message, e.MessageForUser, e.Fatal, e.ErrorCode);
                    waitForReconnect.WaitOne();
                    continue;
                }
                byte[] packet = new byte[length];
                Array.Copy(buffer, packet, length);
                this.raise_UsbDataReceived(packet, length);
            }
        }

        /// <summary>
        /// Writes length bytes of buffer from offset to the device and returns the count written;
        /// a failure is raised as UsbCommunicationError and counts 0.
        /// </summary>
        public uint Write(byte[] buffer, uint offset, uint length)
        {
            try
            {
                return Module1.WritePipe(WinUsbHandle, OutputPipeId, buffer, offset, length);
            }
            catch (UsbCommunicationException e)
            {
                this.raise_UsbCommunicationError(e.Message, e.MessageForUser, e.Fatal, e.ErrorCode);
                return 0;
            }
        }
    }
}
