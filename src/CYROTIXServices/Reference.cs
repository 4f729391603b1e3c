#pragma warning disable 1591

namespace FENVEZA.CYROTIXServices {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemoveModemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string RemoveModem;
        
        public RemoveModemRequest() {
        }
        
        public RemoveModemRequest(string RemoveModem) {
            this.RemoveModem = RemoveModem;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplaceDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public ReplaceDeviceParam ReplaceDevice;
        
        public ReplaceDeviceRequest() {
        }
        
        public ReplaceDeviceRequest(ReplaceDeviceParam ReplaceDevice) {
            this.ReplaceDevice = ReplaceDevice;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SecuritySystemActionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SecuritySystemActionParam SecuritySystemRequest;
        
        public SecuritySystemActionRequest() {
        }
        
        public SecuritySystemActionRequest(SecuritySystemActionParam SecuritySystemRequest) {
            this.SecuritySystemRequest = SecuritySystemRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDebugLevelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string GetDebugLevel;
        
        public GetDebugLevelRequest() {
        }
        
        public GetDebugLevelRequest(string GetDebugLevel) {
            this.GetDebugLevel = GetDebugLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDebugLevelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public DBG DBG;
        
        public GetDebugLevelResponse() {
        }
        
        public GetDebugLevelResponse(DBG DBG) {
            this.DBG = DBG;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetDebugLevelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SetDebugLevelParam SetDebugLevel;
        
        public SetDebugLevelRequest() {
        }
        
        public SetDebugLevelRequest(SetDebugLevelParam SetDebugLevel) {
            this.SetDebugLevel = SetDebugLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSceneProfilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public NodeControllerParam GetSceneProfiles;
        
        public GetSceneProfilesRequest() {
        }
        
        public GetSceneProfilesRequest(NodeControllerParam GetSceneProfiles) {
            this.GetSceneProfiles = GetSceneProfiles;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSceneProfilesResponse {
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("SP", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SceneProfile[] SceneProfiles;
        
        public GetSceneProfilesResponse() {
        }
        
        public GetSceneProfilesResponse(SceneProfile[] SceneProfiles) {
            this.SceneProfiles = SceneProfiles;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetSceneProfileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SetSceneProfileParam SetSceneProfile;
        
        public SetSceneProfileRequest() {
        }
        
        public SetSceneProfileRequest(SetSceneProfileParam SetSceneProfile) {
            this.SetSceneProfile = SetSceneProfile;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SubscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SubscriptionParam Subscribe;
        
        public SubscribeRequest() {
        }
        
        public SubscribeRequest(SubscriptionParam Subscribe) {
            this.Subscribe = Subscribe;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SubscribeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public Subscription SubscriptionResponse;
        
        public SubscribeResponse() {
        }
        
        public SubscribeResponse(Subscription SubscriptionResponse) {
            this.SubscriptionResponse = SubscriptionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UnsubscribeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public UnsubscriptionParam Unsubscribe;
        
        public UnsubscribeRequest() {
        }
        
        public UnsubscribeRequest(UnsubscriptionParam Unsubscribe) {
            this.Unsubscribe = Unsubscribe;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IsSubscribedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public IsSubscribedParam IsSubscribed;
        
        public IsSubscribedRequest() {
        }
        
        public IsSubscribedRequest(IsSubscribedParam IsSubscribed) {
            this.IsSubscribed = IsSubscribed;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendTestEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string SendTestEmail;
        
        public SendTestEmailRequest() {
        }
        
        public SendTestEmailRequest(string SendTestEmail) {
            this.SendTestEmail = SendTestEmail;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ClearLastErrorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ClearLastError;
        
        public ClearLastErrorRequest() {
        }
        
        public ClearLastErrorRequest(string ClearLastError) {
            this.ClearLastError = ClearLastError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastErrorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string GetLastError;
        
        public GetLastErrorRequest() {
        }
        
        public GetLastErrorRequest(string GetLastError) {
            this.GetLastError = GetLastError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastErrorResponse {
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("error", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public DriverError[] LastError;
        
        public GetLastErrorResponse() {
        }
        
        public GetLastErrorResponse(DriverError[] LastError) {
            this.LastError = LastError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetNodeEnabledRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public SetNodeEnabledParam SetNodeEnabled;
        
        public SetNodeEnabledRequest() {
        }
        
        public SetNodeEnabledRequest(SetNodeEnabledParam SetNodeEnabled) {
            this.SetNodeEnabled = SetNodeEnabled;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetParentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public NodeHierarchyParam SetParent;
        
        public SetParentRequest() {
        }
        
        public SetParentRequest(NodeHierarchyParam SetParent) {
            this.SetParent = SetParent;
        }
    }
}

#pragma warning restore 1591
