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
}
