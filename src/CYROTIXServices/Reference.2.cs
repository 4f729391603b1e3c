namespace FENVEZA.CYROTIXServices {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.universal-devices.com/wsdk/isy/1.0")]
    public enum ControlTypes {
        
        DON,
        
        DFON,
        
        DOF,
        
        DFOF,
        
        ST,
        
        OL,
        
        RR,
        
        BMAN,
        
        SMAN,
        
        BEEP,
        
        CLISP,
        
        CLISPH,
        
        CLISPC,
        
        CLIFS,
        
        CLIMD,
        
        CLIHUM,
        
        CLIHCS,
        
        BRT,
        
        DIM,
        
        X10,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.universal-devices.com/wsdk/isy/1.0")]
    public enum HTMLRoleFlag {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.universal-devices.com/wsdk/isy/1.0")]
    public enum configurationSecurity {
        
        SSL,
        
        UPNP,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.universal-devices.com/wsdk/isy/1.0", ConfigurationName="CYROTIXServices.UDIServices_PortType")]
    public interface UDIServices_PortType {


        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse UDIService(UDIServiceRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetISYConfigResponse GetISYConfig(GetISYConfigRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetNodesConfigResponse GetNodesConfig(GetNodesConfigRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse AddGroup(AddGroupRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RemoveGroup(RemoveGroupRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RenameGroup(RenameGroupRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse AddFolder(AddFolderRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RemoveFolder(RemoveFolderRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RenameFolder(RenameFolderRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse AddNode(AddNodeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RemoveNode(RemoveNodeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RenameNode(RenameNodeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse MoveNode(MoveNodeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RemoveFromGroup(RemoveFromGroupRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RenameNetwork(RenameNetworkRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse Query(QueryRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetLinkingMode(SetLinkingModeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse StartNodesDiscovery(StartNodesDiscoveryRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse StopNodesDiscovery(StopNodesDiscoveryRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse InternetAccess(InternetAccessRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSystemStatusResponse GetSystemStatus(GetSystemStatusRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSystemDateTimeResponse GetSystemDateTime(GetSystemDateTimeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetSystemDateTime(SetSystemDateTimeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSystemOptionsResponse GetSystemOptions(GetSystemOptionsRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSMTPConfigResponse GetSMTPConfig(GetSMTPConfigRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetSMTPConfig(SetSMTPConfigRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetNotificationsOptions(SetNotificationsOptionsRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetProgramOptions(SetProgramOptionsRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetNTPOptions(SetNTPOptionsRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SynchWithNTS(SynchWithNTSRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse Reboot(RebootRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetUserCredentials(SetUserCredentialsRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RestoreDevices(RestoreDevicesRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RestoreDevice(RestoreDeviceRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse ReplaceModem(ReplaceModemRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse RemoveModem(RemoveModemRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse ReplaceDevice(ReplaceDeviceRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SecuritySystemAction(SecuritySystemActionRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetDebugLevelResponse GetDebugLevel(GetDebugLevelRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetDebugLevel(SetDebugLevelRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSceneProfilesResponse GetSceneProfiles(GetSceneProfilesRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetSceneProfile(SetSceneProfileRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SubscribeResponse Subscribe(SubscribeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse Unsubscribe(UnsubscribeRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse IsSubscribed(IsSubscribedRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SendTestEmail(SendTestEmailRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse ClearLastError(ClearLastErrorRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetLastErrorResponse GetLastError(GetLastErrorRequest request);

        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetNodeEnabled(SetNodeEnabledRequest request);
        
        /// <param name="request">Request message</param>
        /// <returns>Response message</returns>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UDNode))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UDIServiceResponse SetParent(SetParentRequest request);
	}
}
