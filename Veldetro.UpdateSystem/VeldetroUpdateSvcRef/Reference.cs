namespace Veldetro.UpdateSystem.VeldetroUpdateSvcRef {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// SvcRequestResult
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SvcRequestResult", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal enum SvcRequestResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INTERNALSERVERERROR = 1,
    }

    /// <summary>
    /// UpdateService Contract
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VeldetroUpdateSvcRef.IVeldetroUpdateService")]
    internal interface IVeldetroUpdateService {
        
        /// <summary>
        /// IsConnected
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/IsConnected", ReplyAction="http://tempuri.org/IVeldetroUpdateService/IsConnectedResponse")]
        bool IsConnected();
        
        /// <summary>
        /// IsNewFirmwareUpdateAvailable
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/IsNewFirmwareUpdateAvailable", ReplyAction="http://tempuri.org/IVeldetroUpdateService/IsNewFirmwareUpdateAvailableRespon" +
            "se")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CheckUpdateResult IsNewFirmwareUpdateAvailable(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info);
        
        /// <summary>
        /// IsNewApplicationUpdateAvailable
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/IsNewApplicationUpdateAvailable", ReplyAction="http://tempuri.org/IVeldetroUpdateService/IsNewApplicationUpdateAvailableResp" +
            "onse")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CheckUpdateResult IsNewApplicationUpdateAvailable(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info);
        
        /// <summary>
        /// GetFirmwareUpdateStream
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/GetFirmwareUpdateStream", ReplyAction="http://tempuri.org/IVeldetroUpdateService/GetFirmwareUpdateStreamRespons" +
            "e")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.FirmwareUpdateStream GetFirmwareUpdateStream(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info);
        
        /// <summary>
        /// GetAppUpdateStream
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/GetAppUpdateStream", ReplyAction="http://tempuri.org/IVeldetroUpdateService/GetAppUpdateStreamResponse")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ApplicationUpdateStream GetAppUpdateStream(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info);
        
        /// <summary>
        /// GetCompatibleFirmwareList
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/GetCompatibleFirmwareList", ReplyAction="http://tempuri.org/IVeldetroUpdateService/GetCompatibleFirmwareListRespo" +
            "nse")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CompatibleFirmwareList GetCompatibleFirmwareList(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info, string CrntSoftwareVersion);
        
        /// <summary>
        /// UploadRequestForService
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVeldetroUpdateService/UploadRequestForService", ReplyAction="http://tempuri.org/IVeldetroUpdateService/UploadRequestForServiceResp" +
            "onse")]
        Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ServiceRequestResponse UploadRequestForService(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info, Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ServiceRequestStream Request);
    }

    /// <summary>
    /// ClientSystemSpecifications
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientSystemSpecifications", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class ClientSystemSpecifications : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmwareVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmwareID { get; set; }
    }

    /// <summary>
    /// CheckUpdateResult
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckUpdateResult", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class CheckUpdateResult : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.SvcRequestResult Result { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNewUpdateAvailable { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
    }

    /// <summary>
    /// FirmwareUpdateStream
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmwareUpdateStream", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class FirmwareUpdateStream : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.SvcRequestResult Result { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmwareFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmwareVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FirmwareStream { get; set; }
    }

    /// <summary>
    /// ApplicationUpdateStream
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplicationUpdateStream", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class ApplicationUpdateStream : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.SvcRequestResult Result { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationFile { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationVersion { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ApplicationStream { get; set; }
    }

    /// <summary>
    /// CompatibleFirmwareList
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CompatibleFirmwareList", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class CompatibleFirmwareList : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.SvcRequestResult Result { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FirmwareList { get; set; }
    }

    /// <summary>
    /// ServiceRequestStream
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceRequestStream", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class ServiceRequestStream : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrinterSerialNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issue { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoftwareLogName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SoftwareLogStream { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrinterLogName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PrinterLogStream { get; set; }
    }

    /// <summary>
    /// ServiceRequestResponse
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceRequestResponse", Namespace="http://schemas.datacontract.org/2004/07/VeldetroServerUpdaterSvc")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    internal partial class ServiceRequestResponse : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.SvcRequestResult Result { get; set; }
    }

    /// <summary>
    /// VeldetroUpdateServiceClient
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    internal partial class VeldetroUpdateServiceClient : System.ServiceModel.ClientBase<Veldetro.UpdateSystem.VeldetroUpdateSvcRef.IVeldetroUpdateService>, Veldetro.UpdateSystem.VeldetroUpdateSvcRef.IVeldetroUpdateService {
        
        public VeldetroUpdateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool IsConnected() {
            return base.Channel.IsConnected();
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CheckUpdateResult IsNewFirmwareUpdateAvailable(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info) {
            return base.Channel.IsNewFirmwareUpdateAvailable(Info);
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CheckUpdateResult IsNewApplicationUpdateAvailable(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info) {
            return base.Channel.IsNewApplicationUpdateAvailable(Info);
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.FirmwareUpdateStream GetFirmwareUpdateStream(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info) {
            return base.Channel.GetFirmwareUpdateStream(Info);
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ApplicationUpdateStream GetAppUpdateStream(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info) {
            return base.Channel.GetAppUpdateStream(Info);
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.CompatibleFirmwareList GetCompatibleFirmwareList(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info, string CrntSoftwareVersion) {
            return base.Channel.GetCompatibleFirmwareList(Info, CrntSoftwareVersion);
        }
        
        public Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ServiceRequestResponse UploadRequestForService(Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ClientSystemSpecifications Info, Veldetro.UpdateSystem.VeldetroUpdateSvcRef.ServiceRequestStream Request) {
            return base.Channel.UploadRequestForService(Info, Request);
        }
    }
}
