using System;
using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.Data.SqlClient;


using Veldetro;
using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This structure is used to hold stream sent by the server
    /// </summary>
    internal struct ApplicationStream
    {
        /// <summary>
        /// Holds the outcome
        /// </summary>
        public UpdateRequestErrors Error;
        /// <summary>
        /// Verison no
        /// </summary>
        public string Version;
        /// <summary>
        /// The file name
        /// </summary>
        public string FileName;
        /// <summary>
        /// a stream of bytes
        /// </summary>
        public byte[] DataStream;
    }
}
