/*
 * Wraps the generated update-service client so the rest of the program gets plain result objects
 * instead of service exceptions. The private constructor builds the client from the wsHttpBinding
 * and client endpoint in the config file beside this assembly, and Instance hands out one shared
 * object, rebuilding it when the client is missing or faulted. Every request sends the shared Info
 * block (application version, OS version, firmware version and ID), so FirmwareVersion and
 * FirmwareUniqueID must be set before the requests that should carry them. Each request maps the
 * service's SvcRequestResult onto UpdateRequestErrors, and any exception is logged and reported as
 * OTHERERRORS.
 */
using System;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.Configuration;
using Application = System.Windows.Forms.Application;

using Veldetro.UpdateSystem.VeldetroUpdateSvcRef;
using BraleZa;

namespace Veldetro.UpdateSystem
{
    class VeldetroServerUpdateSvc
    {
        /// <summary>
        /// Shared instance returned by Instance; replaced whenever its client is null or faulted.
        /// </summary>
        private static VeldetroServerUpdateSvc oUSUC;
        /// <summary>
        /// Service client; left null when the config file is missing or cannot be applied. The
        /// request methods then throw a NullReferenceException inside their own try blocks, so they
        /// report OTHERERRORS.
        /// </summary>
        private VeldetroUpdateServiceClient oUCS;
        /// <summary>
        /// Client description passed with every service call. Only the faulted-client rebuild in
        /// Instance carries it over to the new object.
        /// </summary>
        private ClientSystemSpecifications Info;

        /// <summary>
        /// The instance is rebuilt whenever the service client is null or faulted. After a missing or bad
        /// config file, each access rereads the config file and logs initialization again, until a
        /// client is created.
        /// </summary>
        public static VeldetroServerUpdateSvc Instance
        {
            get
            {
                if ((oUSUC != null) && (oUSUC.oUCS != null) && (oUSUC.oUCS.State == CommunicationState.Faulted))
                {
                    oUSUC.oUCS.Abort();
                    // The firmware version and ID set by callers live only in Info, so they are
                    // copied over; otherwise the new object would report empty firmware values.
                    ClientSystemSpecifications oldInfo = oUSUC.Info;
                    oUSUC = new VeldetroServerUpdateSvc();
                    oUSUC.Info = oldInfo;
                }
                // This also catches an instance just rebuilt after a fault whose constructor
                // failed to create a client. That instance is replaced once more with fresh Info,
                // so the firmware values carried over above are reset to empty.
                if ((oUSUC == null) || (oUSUC.oUCS == null))
                {
                    oUSUC = new VeldetroServerUpdateSvc();
                }
                return oUSUC;
            }
        }

        private VeldetroServerUpdateSvc()
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Updater Initialization Step 3.");
            Info = new ClientSystemSpecifications();
            Info.ApplicationVersion = Application.ProductVersion;
            Info.OSVersion = Environment.OSVersion.VersionString;
            // Firmware fields start empty and are filled later through FirmwareVersion and
            // FirmwareUniqueID.
            Info.FirmwareVersion = string.Empty;
            Info.FirmwareID = string.Empty;
            // The path is the assembly's own file name plus ".config", for example "Updater.exe"
            // gives "Updater.exe.config".
            if (!File.Exists(Assembly.GetExecutingAssembly().Location + ".config"))
            {
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING, 
                    "Updater configuration file not found.");
            }
            else
            {
                try
                {
                    string ConfigName = Assembly.GetExecutingAssembly().Location + ".config";

                    ExeConfigurationFileMap efm = new ExeConfigurationFileMap();
                    efm.ExeConfigFilename = ConfigName;

                    // The mapped file is opened directly, so the settings come from the file next
                    // to this assembly rather than from the hosting program's default
                    // configuration.
                    Configuration ConfigFile = ConfigurationManager.OpenMappedExeConfiguration(efm, ConfigurationUserLevel.None);

                    WSHttpBinding testBind = new WSHttpBinding();
                    BindingsSection b = BindingsSection.GetSection(ConfigFile);
                    try
                    {
                        // Only the first configured wsHttpBinding is used. If none exists, the
                        // index throws and the outer catch leaves oUCS null.
                        b.WSHttpBinding.ConfiguredBindings[0].ApplyConfiguration(testBind);
                    }
                    catch (NotImplementedException)
                    {
                        // Mono applies no wsHttpBinding element (nor enforces its size quotas): the
                        // security mode is copied by hand.
                        testBind.Security.Mode = b.WSHttpBinding.Bindings[0].Security.Mode;
                    }
                    // Only the first client endpoint's address is taken; its name and contract are
                    // not read. A missing section or endpoint also ends in the outer catch.
                    ClientSection clientSection = (ClientSection)ConfigFile.GetSectionGroup("system.serviceModel").Sections["client"];
                    EndpointAddress EA = new EndpointAddress(clientSection.Endpoints[0].Address.ToString());

                    oUCS = new VeldetroUpdateServiceClient(testBind, EA);
                }
                catch (Exception e)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING, 
                        "Exception while initializing communication with server:\n" + e.ToString());
                    // A null client makes Instance build a new object on its next access, so
                    // initialization is retried each time.
                    oUCS = null;
                }
            }
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO,
                "Updater Initialization Step 3 Completed.");
        }

        public String FirmwareVersion
        {
            set
            {
                Info.FirmwareVersion = value;
            }
            get
            {
                return Info.FirmwareVersion;
            }
        }

        public String FirmwareUniqueID
        {
            set
            {
                Info.FirmwareID = value;
            }
            get
            {
                return Info.FirmwareID;
            }
        }

        /// <summary>
        /// Refreshes the application and OS versions in Info as a side effect, so later requests
        /// send current values. Returns false when there is no client or the call throws; the
        /// exception is logged, not passed on.
        /// </summary>
        public Boolean IsConnected
        {
            get
            {
                Info.ApplicationVersion = Application.ProductVersion;
                Info.OSVersion = Environment.OSVersion.VersionString;
                try
                {
                    if (oUCS != null)
                    {
                        return (oUCS.IsConnected());
                    }
                }
                catch (Exception e)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                        "Exception while checking connection with server:\n" + e.ToString());
                }
                return false;
            }
        }
        
        /// <summary>
        /// Only INTERNALSERVERERROR is treated as a server failure; any other Result is reported as
        /// SUCCESS with the server's flag and version. Example: the result Result=OK,
        /// IsNewUpdateAvailable=true, Version="2.1" yields Error=SUCCESS, true, "2.1", while an
        /// exception yields OTHERERRORS, false, null.
        /// </summary>
        public NewUpdateResult IsNewFirmwareUpdateAvailable()
        {
            CheckUpdateResult tempResult = new CheckUpdateResult();
            NewUpdateResult returnResult = new NewUpdateResult();

            try
            {
                tempResult = oUCS.IsNewFirmwareUpdateAvailable(Info);
                if (tempResult.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult.Error = UpdateRequestErrors.INTERNALSERVERERROR;
                    returnResult.IsNewUpdateAvailable = false;
                    returnResult.Version = null;
                }
                else
                {
                    returnResult.Error = UpdateRequestErrors.SUCCESS;
                    returnResult.IsNewUpdateAvailable = tempResult.IsNewUpdateAvailable;
                    returnResult.Version = tempResult.Version;
                }
            }
            catch (Exception e)
            {
                returnResult.Error = UpdateRequestErrors.OTHERERRORS;
                returnResult.IsNewUpdateAvailable = false;
                returnResult.Version = null;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception while checking firmware update: " + e.ToString());
            }
            return returnResult;
        }

        /// <summary>
        /// Same mapping as the firmware check, but it queries the application update instead.
        /// </summary>
        public NewUpdateResult IsNewAppUpdateAvailable()
        {
            CheckUpdateResult tempResult = null;
            NewUpdateResult returnResult = new NewUpdateResult();

            try
            {
                tempResult = oUCS.IsNewApplicationUpdateAvailable(Info);
                if (tempResult.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult.Error = UpdateRequestErrors.INTERNALSERVERERROR;
                    returnResult.IsNewUpdateAvailable = false;
                    returnResult.Version = null;
                }
                else
                {
                    returnResult.Error = UpdateRequestErrors.SUCCESS;
                    returnResult.IsNewUpdateAvailable = tempResult.IsNewUpdateAvailable;
                    returnResult.Version = tempResult.Version;
                }
            }
            catch (Exception e)
            {
                returnResult.Error = UpdateRequestErrors.OTHERERRORS;
                returnResult.IsNewUpdateAvailable = false;
                returnResult.Version = null;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception while checking application update: " + e.ToString());
            }
            return returnResult;
        }

        /// <summary>
        /// On success the stream from the service response is handed to the caller as is; it is not
        /// read or closed here. On either failure path, FileName, Version and DataStream are all
        /// null.
        /// </summary>
        public FirmwareStream GetFirmwareStream()
        {
            FirmwareUpdateStream tempResult = new FirmwareUpdateStream();
            FirmwareStream returnResult = new FirmwareStream();

            try
            {
                tempResult = oUCS.GetFirmwareUpdateStream(Info);
                if (tempResult.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult.Error = UpdateRequestErrors.INTERNALSERVERERROR;
                    returnResult.FileName = null;
                    returnResult.Version = null;
                    returnResult.DataStream = null;
                }
                else
                {
                    returnResult.Error = UpdateRequestErrors.SUCCESS;
                    returnResult.FileName = tempResult.FirmwareFile;
                    returnResult.Version = tempResult.FirmwareVersion;
                    returnResult.DataStream = tempResult.FirmwareStream;
                }
            }
            catch (Exception e)
            {
                returnResult.Error = UpdateRequestErrors.OTHERERRORS;
                returnResult.FileName = null;
                returnResult.Version = null;
                returnResult.DataStream = null;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception getting firmware update: " + e.ToString());
            }
            return returnResult;
        }

        /// <summary>
        /// Mirrors GetFirmwareStream for the application package, with the same null fields on
        /// failure.
        /// </summary>
        public ApplicationStream GetAppStream()
        {
            ApplicationUpdateStream tempResult = new ApplicationUpdateStream();
            ApplicationStream returnResult = new ApplicationStream();

            try
            {
                tempResult = oUCS.GetAppUpdateStream(Info);
                if (tempResult.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult.Error = UpdateRequestErrors.INTERNALSERVERERROR;
                    returnResult.FileName = null;
                    returnResult.Version = null;
                    returnResult.DataStream = null;
                }
                else
                {
                    returnResult.Error = UpdateRequestErrors.SUCCESS;
                    returnResult.FileName = tempResult.ApplicationFile;
                    returnResult.Version = tempResult.ApplicationVersion;
                    returnResult.DataStream = tempResult.ApplicationStream;
                }
            }
            catch (Exception e)
            {
                returnResult.Error = UpdateRequestErrors.OTHERERRORS;
                returnResult.FileName = null;
                returnResult.Version = null;
                returnResult.DataStream = null;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception getting application update: " + e.ToString());
            }
            return returnResult;
        }

        /// <summary>
        /// The requested version is sent alongside Info, which already carries this application's
        /// version, so a caller can ask for the list of any version. On failure the list is null.
        /// </summary>
        public CompatibilityList GetFirmwareCompatiblityList(String ApplicationVersion)
        {
            CompatibleFirmwareList tempResult = new CompatibleFirmwareList();
            CompatibilityList returnResult = new CompatibilityList();

            try
            {
                tempResult = oUCS.GetCompatibleFirmwareList(Info, ApplicationVersion);
                if (tempResult.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult.Error = UpdateRequestErrors.INTERNALSERVERERROR;
                    returnResult.FirmwareVersionList = null;
                }
                else
                {
                    returnResult.Error = UpdateRequestErrors.SUCCESS;
                    returnResult.FirmwareVersionList = tempResult.FirmwareList;
                }
            }
            catch (Exception e)
            {
                returnResult.Error = UpdateRequestErrors.OTHERERRORS;
                returnResult.FirmwareVersionList = null;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception getting compatibility list:\n" + e.ToString());
            }
            return returnResult;
        }

        /// <summary>
        /// Unlike the other requests, this returns only the error code; the response has no other
        /// field that is used.
        /// </summary>
        public UpdateRequestErrors NewServiceRequest(ServiceStream ServiceRequest)
        {
            ServiceRequestStream svcReq = new ServiceRequestStream();
            ServiceRequestResponse result;
            UpdateRequestErrors returnResult = UpdateRequestErrors.SUCCESS;


            // The copy runs outside the try block, so a null ServiceRequest throws to the caller
            // instead of becoming OTHERERRORS.
            svcReq.Name = ServiceRequest.Name;
            svcReq.Address = ServiceRequest.Address;
            svcReq.Email = ServiceRequest.Email;
            svcReq.PhoneNumber = ServiceRequest.PhoneNumber;
            svcReq.PrinterSerialNumber  = ServiceRequest.PrinterSerialNumber;
            svcReq.Issue = ServiceRequest.Issue;
            svcReq.SoftwareLogName = ServiceRequest.SoftwareLogFile;
            // Both log streams are passed to the service unread; this method neither rewinds nor
            // disposes them.
            svcReq.SoftwareLogStream = ServiceRequest.SoftwareLog;
            svcReq.PrinterLogName = ServiceRequest.PrinterLogFile;
            svcReq.PrinterLogStream = ServiceRequest.PrinterLog;

            try
            {
                result = oUCS.UploadRequestForService(Info, svcReq);
                if (result.Result == SvcRequestResult.INTERNALSERVERERROR)
                {
                    returnResult = UpdateRequestErrors.INTERNALSERVERERROR;
                }
                else
                {
                    returnResult = UpdateRequestErrors.SUCCESS;
                }
            }
            catch (Exception e)
            {
                returnResult = UpdateRequestErrors.OTHERERRORS;
                VeldetroLogger.Instance.AddMessageToLog(LogType.WARNING,
                    "Exception while sending request for service:\n" + e.ToString());
            }

            return returnResult;
        }
    }
}
