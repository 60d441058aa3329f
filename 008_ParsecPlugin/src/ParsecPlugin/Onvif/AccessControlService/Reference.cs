#pragma warning disable 1591

namespace ParsecPlugin.Onvif.AccessControlService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl")]
    public enum Decision {
        
        Granted,
        
        Denied,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaInfo", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public GetAreaInfoRequest() {
        }
        
        public GetAreaInfoRequest(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaInfoResponse", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("AreaInfo")]
        public AreaInfo[] AreaInfo;
        
        public GetAreaInfoResponse() {
        }
        
        public GetAreaInfoResponse(AreaInfo[] AreaInfo) {
            this.AreaInfo = AreaInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaInfoList", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaInfoListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        public int Limit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=1)]
        public string StartReference;
        
        public GetAreaInfoListRequest() {
        }
        
        public GetAreaInfoListRequest(int Limit, string StartReference) {
            this.Limit = Limit;
            this.StartReference = StartReference;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaInfoListResponse", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaInfoListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        public string NextStartReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("AreaInfo")]
        public AreaInfo[] AreaInfo;
        
        public GetAreaInfoListResponse() {
        }
        
        public GetAreaInfoListResponse(string NextStartReference, AreaInfo[] AreaInfo) {
            this.NextStartReference = NextStartReference;
            this.AreaInfo = AreaInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreas", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Token")]
        public string[] Token;
        
        public GetAreasRequest() {
        }
        
        public GetAreasRequest(string[] Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreasResponse", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Area")]
        public Area[] Area;
        
        public GetAreasResponse() {
        }
        
        public GetAreasResponse(Area[] Area) {
            this.Area = Area;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaList", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        public int Limit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=1)]
        public string StartReference;
        
        public GetAreaListRequest() {
        }
        
        public GetAreaListRequest(int Limit, string StartReference) {
            this.Limit = Limit;
            this.StartReference = StartReference;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAreaListResponse", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class GetAreaListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        public string NextStartReference;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Area")]
        public Area[] Area;
        
        public GetAreaListResponse() {
        }
        
        public GetAreaListResponse(string NextStartReference, Area[] Area) {
            this.NextStartReference = NextStartReference;
            this.Area = Area;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Feedback", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class FeedbackRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=0)]
        public string AccessPointToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=1)]
        public string FeedbackType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("RecognitionType")]
        public string[] RecognitionType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/accesscontrol/wsdl", Order=3)]
        public string TextMessage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public FeedbackRequest() {
        }
        
        public FeedbackRequest(string AccessPointToken, string FeedbackType, string[] RecognitionType, string TextMessage, System.Xml.XmlElement[] Any) {
            this.AccessPointToken = AccessPointToken;
            this.FeedbackType = FeedbackType;
            this.RecognitionType = RecognitionType;
            this.TextMessage = TextMessage;
            this.Any = Any;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FeedbackResponse", WrapperNamespace="http://www.onvif.org/ver10/accesscontrol/wsdl", IsWrapped=true)]
    public class FeedbackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public FeedbackResponse() {
        }
        
        public FeedbackResponse(System.Xml.XmlElement[] Any) {
            this.Any = Any;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PACSPortClient : System.ServiceModel.ClientBase<ParsecPlugin.Onvif.AccessControlService.PACSPort>, ParsecPlugin.Onvif.AccessControlService.PACSPort {
        
        public PACSPortClient() {
        }
        
        public PACSPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PACSPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PACSPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PACSPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ParsecPlugin.Onvif.AccessControlService.ServiceCapabilities GetServiceCapabilities() {
            return base.Channel.GetServiceCapabilities();
        }
        
        public System.Threading.Tasks.Task<ParsecPlugin.Onvif.AccessControlService.ServiceCapabilities> GetServiceCapabilitiesAsync() {
            return base.Channel.GetServiceCapabilitiesAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessPointInfoResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPointInfo(GetAccessPointInfoRequest request) {
            return base.Channel.GetAccessPointInfo(request);
        }
        
        public ParsecPlugin.Onvif.AccessControlService.AccessPointInfo[] GetAccessPointInfo(string[] Token) {
            GetAccessPointInfoRequest inValue = new GetAccessPointInfoRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPointInfo(inValue).AccessPointInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessPointInfoResponse> ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPointInfoAsync(GetAccessPointInfoRequest request) {
            return base.Channel.GetAccessPointInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAccessPointInfoResponse> GetAccessPointInfoAsync(string[] Token) {
            GetAccessPointInfoRequest inValue = new GetAccessPointInfoRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPointInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessPointInfoListResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPointInfoList(GetAccessPointInfoListRequest request) {
            return base.Channel.GetAccessPointInfoList(request);
        }
        
        public string GetAccessPointInfoList(int Limit, string StartReference, out ParsecPlugin.Onvif.AccessControlService.AccessPointInfo[] AccessPointInfo) {
            GetAccessPointInfoListRequest inValue = new GetAccessPointInfoListRequest();
            inValue.Limit = Limit;
            inValue.StartReference = StartReference;
            GetAccessPointInfoListResponse retVal = ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPointInfoList(inValue);
            AccessPointInfo = retVal.AccessPointInfo;
            return retVal.NextStartReference;
        }
        
        public System.Threading.Tasks.Task<GetAccessPointInfoListResponse> GetAccessPointInfoListAsync(GetAccessPointInfoListRequest request) {
            return base.Channel.GetAccessPointInfoListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessPointsResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPoints(GetAccessPointsRequest request) {
            return base.Channel.GetAccessPoints(request);
        }
        
        public ParsecPlugin.Onvif.AccessControlService.AccessPoint[] GetAccessPoints(string[] Token) {
            GetAccessPointsRequest inValue = new GetAccessPointsRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPoints(inValue).AccessPoint;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessPointsResponse> ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPointsAsync(GetAccessPointsRequest request) {
            return base.Channel.GetAccessPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAccessPointsResponse> GetAccessPointsAsync(string[] Token) {
            GetAccessPointsRequest inValue = new GetAccessPointsRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessPointListResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAccessPointList(GetAccessPointListRequest request) {
            return base.Channel.GetAccessPointList(request);
        }
        
        public string GetAccessPointList(int Limit, string StartReference, out ParsecPlugin.Onvif.AccessControlService.AccessPoint[] AccessPoint) {
            GetAccessPointListRequest inValue = new GetAccessPointListRequest();
            inValue.Limit = Limit;
            inValue.StartReference = StartReference;
            GetAccessPointListResponse retVal = ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAccessPointList(inValue);
            AccessPoint = retVal.AccessPoint;
            return retVal.NextStartReference;
        }
        
        public System.Threading.Tasks.Task<GetAccessPointListResponse> GetAccessPointListAsync(GetAccessPointListRequest request) {
            return base.Channel.GetAccessPointListAsync(request);
        }
        
        public string CreateAccessPoint(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            return base.Channel.CreateAccessPoint(AccessPoint);
        }
        
        public System.Threading.Tasks.Task<string> CreateAccessPointAsync(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            return base.Channel.CreateAccessPointAsync(AccessPoint);
        }
        
        public void SetAccessPoint(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            base.Channel.SetAccessPoint(AccessPoint);
        }
        
        public System.Threading.Tasks.Task SetAccessPointAsync(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            return base.Channel.SetAccessPointAsync(AccessPoint);
        }
        
        public void ModifyAccessPoint(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            base.Channel.ModifyAccessPoint(AccessPoint);
        }
        
        public System.Threading.Tasks.Task ModifyAccessPointAsync(ParsecPlugin.Onvif.AccessControlService.AccessPoint AccessPoint) {
            return base.Channel.ModifyAccessPointAsync(AccessPoint);
        }
        
        public void DeleteAccessPoint(string Token) {
            base.Channel.DeleteAccessPoint(Token);
        }
        
        public System.Threading.Tasks.Task DeleteAccessPointAsync(string Token) {
            return base.Channel.DeleteAccessPointAsync(Token);
        }
        
        public void SetAccessPointAuthenticationProfile(string Token, string AuthenticationProfileToken) {
            base.Channel.SetAccessPointAuthenticationProfile(Token, AuthenticationProfileToken);
        }
        
        public System.Threading.Tasks.Task SetAccessPointAuthenticationProfileAsync(string Token, string AuthenticationProfileToken) {
            return base.Channel.SetAccessPointAuthenticationProfileAsync(Token, AuthenticationProfileToken);
        }
        
        public void DeleteAccessPointAuthenticationProfile(string Token) {
            base.Channel.DeleteAccessPointAuthenticationProfile(Token);
        }
        
        public System.Threading.Tasks.Task DeleteAccessPointAuthenticationProfileAsync(string Token) {
            return base.Channel.DeleteAccessPointAuthenticationProfileAsync(Token);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAreaInfoResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreaInfo(GetAreaInfoRequest request) {
            return base.Channel.GetAreaInfo(request);
        }
        
        public ParsecPlugin.Onvif.AccessControlService.AreaInfo[] GetAreaInfo(string[] Token) {
            GetAreaInfoRequest inValue = new GetAreaInfoRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreaInfo(inValue).AreaInfo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAreaInfoResponse> ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreaInfoAsync(GetAreaInfoRequest request) {
            return base.Channel.GetAreaInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAreaInfoResponse> GetAreaInfoAsync(string[] Token) {
            GetAreaInfoRequest inValue = new GetAreaInfoRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreaInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAreaInfoListResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreaInfoList(GetAreaInfoListRequest request) {
            return base.Channel.GetAreaInfoList(request);
        }
        
        public string GetAreaInfoList(int Limit, string StartReference, out ParsecPlugin.Onvif.AccessControlService.AreaInfo[] AreaInfo) {
            GetAreaInfoListRequest inValue = new GetAreaInfoListRequest();
            inValue.Limit = Limit;
            inValue.StartReference = StartReference;
            GetAreaInfoListResponse retVal = ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreaInfoList(inValue);
            AreaInfo = retVal.AreaInfo;
            return retVal.NextStartReference;
        }
        
        public System.Threading.Tasks.Task<GetAreaInfoListResponse> GetAreaInfoListAsync(GetAreaInfoListRequest request) {
            return base.Channel.GetAreaInfoListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAreasResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreas(GetAreasRequest request) {
            return base.Channel.GetAreas(request);
        }
        
        public ParsecPlugin.Onvif.AccessControlService.Area[] GetAreas(string[] Token) {
            GetAreasRequest inValue = new GetAreasRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreas(inValue).Area;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAreasResponse> ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreasAsync(GetAreasRequest request) {
            return base.Channel.GetAreasAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAreasResponse> GetAreasAsync(string[] Token) {
            GetAreasRequest inValue = new GetAreasRequest();
            inValue.Token = Token;
            return ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreasAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAreaListResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.GetAreaList(GetAreaListRequest request) {
            return base.Channel.GetAreaList(request);
        }
        
        public string GetAreaList(int Limit, string StartReference, out ParsecPlugin.Onvif.AccessControlService.Area[] Area) {
            GetAreaListRequest inValue = new GetAreaListRequest();
            inValue.Limit = Limit;
            inValue.StartReference = StartReference;
            GetAreaListResponse retVal = ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).GetAreaList(inValue);
            Area = retVal.Area;
            return retVal.NextStartReference;
        }
        
        public System.Threading.Tasks.Task<GetAreaListResponse> GetAreaListAsync(GetAreaListRequest request) {
            return base.Channel.GetAreaListAsync(request);
        }
        
        public string CreateArea(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            return base.Channel.CreateArea(Area);
        }
        
        public System.Threading.Tasks.Task<string> CreateAreaAsync(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            return base.Channel.CreateAreaAsync(Area);
        }
        
        public void SetArea(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            base.Channel.SetArea(Area);
        }
        
        public System.Threading.Tasks.Task SetAreaAsync(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            return base.Channel.SetAreaAsync(Area);
        }
        
        public void ModifyArea(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            base.Channel.ModifyArea(Area);
        }
        
        public System.Threading.Tasks.Task ModifyAreaAsync(ParsecPlugin.Onvif.AccessControlService.Area Area) {
            return base.Channel.ModifyAreaAsync(Area);
        }
        
        public void DeleteArea(string Token) {
            base.Channel.DeleteArea(Token);
        }
        
        public System.Threading.Tasks.Task DeleteAreaAsync(string Token) {
            return base.Channel.DeleteAreaAsync(Token);
        }
        
        public ParsecPlugin.Onvif.AccessControlService.AccessPointState GetAccessPointState(string Token) {
            return base.Channel.GetAccessPointState(Token);
        }
        
        public System.Threading.Tasks.Task<ParsecPlugin.Onvif.AccessControlService.AccessPointState> GetAccessPointStateAsync(string Token) {
            return base.Channel.GetAccessPointStateAsync(Token);
        }
        
        public void EnableAccessPoint(string Token) {
            base.Channel.EnableAccessPoint(Token);
        }
        
        public System.Threading.Tasks.Task EnableAccessPointAsync(string Token) {
            return base.Channel.EnableAccessPointAsync(Token);
        }
        
        public void DisableAccessPoint(string Token) {
            base.Channel.DisableAccessPoint(Token);
        }
        
        public System.Threading.Tasks.Task DisableAccessPointAsync(string Token) {
            return base.Channel.DisableAccessPointAsync(Token);
        }
        
        public void ExternalAuthorization(string AccessPointToken, string CredentialToken, string Reason, ParsecPlugin.Onvif.AccessControlService.Decision Decision) {
            base.Channel.ExternalAuthorization(AccessPointToken, CredentialToken, Reason, Decision);
        }
        
        public System.Threading.Tasks.Task ExternalAuthorizationAsync(string AccessPointToken, string CredentialToken, string Reason, ParsecPlugin.Onvif.AccessControlService.Decision Decision) {
            return base.Channel.ExternalAuthorizationAsync(AccessPointToken, CredentialToken, Reason, Decision);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FeedbackResponse ParsecPlugin.Onvif.AccessControlService.PACSPort.Feedback(FeedbackRequest request) {
            return base.Channel.Feedback(request);
        }
        
        public void Feedback(string AccessPointToken, string FeedbackType, string[] RecognitionType, string TextMessage, ref System.Xml.XmlElement[] Any) {
            FeedbackRequest inValue = new FeedbackRequest();
            inValue.AccessPointToken = AccessPointToken;
            inValue.FeedbackType = FeedbackType;
            inValue.RecognitionType = RecognitionType;
            inValue.TextMessage = TextMessage;
            inValue.Any = Any;
            FeedbackResponse retVal = ((ParsecPlugin.Onvif.AccessControlService.PACSPort)(this)).Feedback(inValue);
            Any = retVal.Any;
        }
        
        public System.Threading.Tasks.Task<FeedbackResponse> FeedbackAsync(FeedbackRequest request) {
            return base.Channel.FeedbackAsync(request);
        }
    }
}
#pragma warning restore 1591
