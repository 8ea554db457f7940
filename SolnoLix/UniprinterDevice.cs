/*
 * Manages one USB printer connection: Instance lazily creates and initializes a single object, the
 * connection callback reinitializes it and notifies subscribers, and the stop and dispose methods
 * shut down reading and detection. The waitForReconnect event is signalled both on reconnect and
 * on stop, and three events report detection changes, received data and communication errors.
 */
using System;
using System.Threading;

namespace SolnoLix
{
    public partial class UniprinterDevice : IDisposable
    {
        private byte InputPipeId;
        private byte OutputPipeId;
        public bool Connected;
        internal IntPtr WinUsbHandle;
        internal static UniprinterDevice UniprinterDeviceInstance;
        /// <summary>
        /// Starts false in the constructor and is set to true by StopReadingThread as the stop
        /// request.
        /// </summary>
        private bool bStopThread ;
        private Thread readingThread, detectionThread;
        /// <summary>
        /// Created unsignalled; each Set releases one waiting thread and then resets automatically.
        /// </summary>
        private AutoResetEvent waitForReconnect;
        
        public event UsbConnectionHandler UsbDeviceDetectionEvent;
        public event DataHandler UsbDataReceived;
        public event ErrorHandler UsbCommunicationError;
     

        /// <summary>
        /// Private, so objects are created only through Instance.
        /// </summary>
        private UniprinterDevice()
        {

            bStopThread = false;

            waitForReconnect = new AutoResetEvent(false);

        }

        protected void raise_UsbDeviceDetectionEvent(bool value0)
        {
            // Copying the delegate to a local first means an unsubscribe on another thread between
            // the null check and the call cannot cause a null invocation; the other raise methods
            // do the same.
            UsbConnectionHandler handler = UsbDeviceDetectionEvent;
            if (handler != null)
                handler(value0);
        }

        protected void raise_UsbDataReceived(byte[] value0, uint value1)
        {
            DataHandler handler = UsbDataReceived;
            if (handler != null)
                handler(value0, value1);
        }

        protected void raise_UsbCommunicationError(string value0, string value1, bool value2, int value3)
        {
            ErrorHandler handler = UsbCommunicationError;
            if (handler != null)
                handler(value0, value1, value2, value3);
        }
    
        public static UniprinterDevice Instance{
            get
            {
                // Only the first access creates the object and calls Initialize(true); later
                // accesses return that same object.
                if (UniprinterDeviceInstance == null)
                {
                   
                    UniprinterDeviceInstance = new UniprinterDevice();
                        UniprinterDeviceInstance.Initialize(true);


                }
                return UniprinterDeviceInstance;
            }
        }

      

        public void StopReadingThread()
        {
            bStopThread = true;
            try
            {
                Module1.ReleaseReaderPipe(WinUsbHandle, InputPipeId);

            }
            catch (UsbCommunicationException e)
            {
                // Errors go to the UsbCommunicationError event instead of being thrown, so the
                // remaining stop steps still run.
                this.raise_UsbCommunicationError(e.Message, e.MessageForUser, e.Fatal, e.ErrorCode);
            }
            // Signalling here stops a thread waiting for reconnection from staying blocked after
            // the stop.
            waitForReconnect.Set();
            // Either thread may never have been created, hence the null checks.
            if (readingThread != null)
                readingThread.Abort();
            if (detectionThread != null)
                detectionThread.Abort();

        }

        public void StopDetectionThread()
        {
            try
            {
                Module1.StopUsbDetectionThread();                
            }
            catch (UsbCommunicationException e)
            {
                this.raise_UsbCommunicationError(e.Message, e.MessageForUser, e.Fatal, e.ErrorCode);
            }            
        }

        private void dispose_resources()
        {
            // Reading is stopped before detection.
            StopReadingThread();
            StopDetectionThread();
        }

        /**
         * Callback invocato dal thread thUsbManager quando arriva l'evento di connessione (true) e l'evento di 
         * disconnessione (false) dell'UsbDevice.
         */
        internal void UsbConnected(bool connected)
        {              
            if (connected == true)
            {
                // Reinitializing before Set means a thread woken by the signal resumes only after
                // reinitialization has finished.
                this.Initialize(false);
                waitForReconnect.Set();
            }

            // Connected is updated before the event is raised, so handlers that read it see the
            // new state.
            this.Connected = connected;
            this.raise_UsbDeviceDetectionEvent(connected);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cleanup managed resources here.
                this.dispose_resources();
            }
            else
            {
                // Since we don't have any unmanaged resources in our partial class, if this
                // method gets called from the finalizer, we don't need to do anything.  Most classes 
                // will not run into this problem.  It is here to protect against GC.SuppressFinalize
                // causing our destructor to be called with disposing == false.
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup already ran, so the finalizer call is skipped.
            GC.SuppressFinalize(this);
        }

      

    }
}
