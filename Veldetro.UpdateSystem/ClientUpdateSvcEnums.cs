using System.ServiceProcess;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using Veldetro;
using Veldetro.UpdateSystem;

namespace Veldetro.UpdateSystem
{
    /// <summary>
    /// This enum will be used to send events.
    /// </summary>
    internal enum ClientSystemEvents
    {
        ///<summary>when automatic check for updates is found</summary>
        AUTOCHECKUPDATE = 0,
        ///<summary>thrown during new update check</summary>
        CHECKFORNEWUPDATEPROGRESS = 1,
        ///<summary>thrown during firmware update</summary>
        UPDATEFIRMWAREPROGRESS = 2,
        ///<summary>thrown during software update</summary>
        UPDATEAPPLICATIONPROGRESS = 3
    }

    /// <summary>
    /// All possible types of errors that can occur
    /// </summary>
    public enum ClientUpdateSvcErrors
    {
        ///<summary>method ran without issues</summary>
        SUCCESS = 0,
        ///<summary>invalid request to the server</summary>
        INVALIDREQUEST = 1,
        ///<summary>updater app invalid or corrupted</summary>
        INVALIDUPDATE = 2,
        ///<summary>server has corrupted updater app</summary>
        CORRUPTEDUPDATERAPP = 3,
        ///<summary>server is not connected right now</summary>
        SERVERNOTCONNECTED = 4,
        ///<summary>some internal application error</summary>
        INTERNALAPPLICATIONERROR = 5,
        ///<summary>some internal server side error</summary>
        INTERNALSERVERERROR = 6,
        ///<summary>the update service cannot serve the request</summary>
        SERVICE_UNAVAILABLE = INTERNALSERVERERROR,
        ///<summary>the update server cannot be reached</summary>
        NO_INTERNET = SERVERNOTCONNECTED,
        ///<summary>another update is in progress</summary>
        BUSY = 7
    }

    /// <summary>
    /// Outcome of a request made to the update server
    /// </summary>
    internal enum UpdateRequestErrors
    {
        ///<summary>request served without issues</summary>
        SUCCESS = 0,
        ///<summary>some internal server side error</summary>
        INTERNALSERVERERROR = 1,
        ///<summary>any other error</summary>
        OTHERERRORS = 2
    }
}
