/*
 * Two exception types for USB communication and detection failures, each storing a user message,
 * fatal flag and error code beside the logged message, plus delegate signatures for data, error
 * and connection callbacks.
 */
using System;

namespace SolnoLix {
	public class UsbCommunicationException : Exception {
		/// <summary>
		/// The logging text becomes Exception.Message through the base constructor, while the user
		/// text is kept apart.
		/// </summary>
		public UsbCommunicationException( String tmpMessageForLogging, String tmpMessageForUser, bool tmpFatal, int tmpErrorCode) : base (tmpMessageForLogging) {
			this.MessageForUser = tmpMessageForUser;
			this.ErrorCode = tmpErrorCode;
			this.Fatal = tmpFatal;
		}
		
		public int ErrorCode;
		public bool Fatal;
		public String MessageForUser;
	}
	
	
	public class UsbDetectionException : Exception {
		public UsbDetectionException(String tmpMessageToLog, String tmpMessageForUser, bool tmpFatal, int tmpErrorCode) : base (tmpMessageToLog) {
			this.ErrorCode = tmpErrorCode;
			this.Fatal = tmpFatal;
			this.MessageForUser = tmpMessageForUser;
		}
		public int ErrorCode;
		public bool Fatal;
		public String MessageForUser;
	}
	
        public delegate void DataHandler(byte[] buffer, uint length);
        /// <summary>
        /// Parameters mirror both exception types' fields, so a caught exception can be passed on
        /// field by field.
        /// </summary>
        public delegate void ErrorHandler(String MessageToLog, String MessageForUser, bool Fatal, int ErrorCode);
        public delegate void UsbConnectionHandler(bool DevConnected);
}
