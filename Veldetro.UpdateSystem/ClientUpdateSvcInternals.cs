using System;
using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;

using Veldetro;
using Veldetro.UpdateSystem;

using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This structure object holds update result.
    /// </summary>
    internal struct NewUpdateResult
    {
        ///<summary> has outcome</summary>
        public UpdateRequestErrors Error;
        ///<summary>holds boolean that is true if new update is available</summary>
        public bool IsNewUpdateAvailable;
        ///<summery>current version</summery>
        public string Version;
    }

    /// <summary>
    /// This structure contains unstructured data to be sent over the object.
    /// Its length is limited.
    /// </summary>
    internal struct ServiceStream
    {
        /// <summary>
        /// Name of the device user
        /// </summary>
        public string Name;
        /// <summary>
        /// Postal Address
        /// </summary>
        public string Address;
        /// <summary>
        /// Email of the user
        /// </summary>
        public string Email;
        /// <summary>
        /// Mobile number
        /// </summary>
        public string PhoneNumber;
        /// <summary>
        /// Printer system serial number
        /// </summary>
        public string PrinterSerialNumber;
        /// <summary>
        /// Describing text of the problem
        /// </summary>
        public string Issue;
        /// <summary>
        /// File to software log on the system
        /// </summary>
        public string SoftwareLogFile;
        /// <summary>
        /// file as a byte stream
        /// </summary>
        public byte[] SoftwareLog;
        /// <summary>
        /// File to printer log on the system
        /// </summary>
        public string PrinterLogFile;
        /// <summary>
        /// file as a byte stream
        /// </summary>
        public byte[] PrinterLog;
        /// <summary>
        /// all archived file stream that system's current prints daily
        /// all other files are sent.
        /// </summary>
        public string[] ArchivedLogFiles;
    }
}
