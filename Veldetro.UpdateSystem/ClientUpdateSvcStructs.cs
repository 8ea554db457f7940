using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;

using Veldetro;
using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This structure holds the return stream from firmware.
    /// </summary>
    internal struct FirmwareStream
    {
        /// <summary> return flag</summary>
        public UpdateRequestErrors Error;
        /// <summary> version no </summary>
        public string Version;
        /// <summary> File name </summary>
        public string FileName;
        /// <summary> data stream</summary>
        public byte[] DataStream;
    }


    /// <summary>
    /// This structure is used to hold stream sent from CompatibilityList sent by server
    /// </summary>
    internal struct CompatibilityList
    {
        /// <summary>
        /// Holds the outcome
        /// </summary>
        public UpdateRequestErrors Error;
        /// <summary>
        /// List of said compatible versions
        /// </summary>
        public string[] FirmwareVersionList;
    }
}
