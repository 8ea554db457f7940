using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using Veldetro;
using Veldetro.UpdateSystem;

using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This structure is returned as a result of checking for update.
    /// </summary>
    public struct CheckForNewUpdateResult
    {
        /// <summary>
        /// Holds outcome of the method.
        /// </summary>
        public ClientUpdateSvcErrors ErrorStatus;
        /// <summary>
        /// It is true if a new check is found available.
        /// </summary>
        public bool IsNewUpdateFound;
        /// <summary>
        /// Hold old firmware version number.
        /// </summary>
        public string oldFirmwareVersion;
        /// <summary>
        /// Hold newly available firmware version.
        /// </summary>
        public string newFirmwareVersion;
        /// <summary>
        /// Hold old software version number.
        /// </summary>
        public string oldApplicationVersion;
        /// <summary>
        /// Hold new software version easr available.
        /// </summary>
        public string newApplicationVersion;
    }

    /// <summary>
    /// This structure is returned as a result of firmware update.
    /// </summary>
    public struct FirmwareUpdateResult
    {
        /// <summary>
        /// Holds outcome of the method.
        /// </summary>
        public ClientUpdateSvcErrors ErrorStatus;
        /// <summary>
        /// Holds path tot firmware download.
        /// </summary>
        public string FirmwarePath;
    }

    /// <summary>
    /// This structure is returned by the IsCompatible method.
    /// </summary>
    public struct IsCompatibleResult
    {
        ///<summary> outcome</summary>
        public ClientUpdateSvcErrors ErrorStatus;
        ///<summary>it true when the current fimware and software
        ///are compatible with server software.</summary>
        public bool IsCompatible;
    }

    /// <summary>
    /// This delegate is called whenever file downloading and compression is
    /// carried out.
    /// </summary>
    /// <param name="progressPercent">holds progress</param>
    public delegate void UpdateProgress(int progressPercent);
}
