namespace Gardalor.ClientServer.Onvif.ServiceReferences.AnalyticsDevice {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineControl", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class CreateAnalyticsEngineControlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineControl Configuration;
        
        public CreateAnalyticsEngineControlRequest() {
        }
        
        public CreateAnalyticsEngineControlRequest(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineControl Configuration) {
            this.Configuration = Configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineControlResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class CreateAnalyticsEngineControlResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration;
        
        public CreateAnalyticsEngineControlResponse() {
        }
        
        public CreateAnalyticsEngineControlResponse(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration) {
            this.Configuration = Configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControls", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsEngineControlsRequest {
        
        public GetAnalyticsEngineControlsRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineControlsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsEngineControlsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("AnalyticsEngineControls")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineControl[] AnalyticsEngineControls;
        
        public GetAnalyticsEngineControlsResponse() {
        }
        
        public GetAnalyticsEngineControlsResponse(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineControl[] AnalyticsEngineControls) {
            this.AnalyticsEngineControls = AnalyticsEngineControls;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEnginesResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsEnginesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngine[] Configuration;
        
        public GetAnalyticsEnginesResponse() {
        }
        
        public GetAnalyticsEnginesResponse(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngine[] Configuration) {
            this.Configuration = Configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsEngineInputsRequest {
        
        public GetAnalyticsEngineInputsRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsEngineInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsEngineInputsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration;
        
        public GetAnalyticsEngineInputsResponse() {
        }
        
        public GetAnalyticsEngineInputsResponse(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration) {
            this.Configuration = Configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsDeviceStreamUri", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsDeviceStreamUriRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.StreamSetup StreamSetup;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public string AnalyticsEngineControlToken;
        
        public GetAnalyticsDeviceStreamUriRequest() {
        }
        
        public GetAnalyticsDeviceStreamUriRequest(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.StreamSetup StreamSetup, string AnalyticsEngineControlToken) {
            this.StreamSetup = StreamSetup;
            this.AnalyticsEngineControlToken = AnalyticsEngineControlToken;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsDeviceStreamUriResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetAnalyticsDeviceStreamUriResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string Uri;
        
        public GetAnalyticsDeviceStreamUriResponse() {
        }
        
        public GetAnalyticsDeviceStreamUriResponse(string Uri) {
            this.Uri = Uri;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class CreateAnalyticsEngineInputsRequest {
        
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration;
        
        [System.Xml.Serialization.XmlElementAttribute("ForcePersistence")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=1)]
        public bool[] ForcePersistence;
        
        public CreateAnalyticsEngineInputsRequest() {
        }
        
        public CreateAnalyticsEngineInputsRequest(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration, bool[] ForcePersistence) {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAnalyticsEngineInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class CreateAnalyticsEngineInputsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Configuration")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration;
        
        public CreateAnalyticsEngineInputsResponse() {
        }
        
        public CreateAnalyticsEngineInputsResponse(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AnalyticsEngineInput[] Configuration) {
            this.Configuration = Configuration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAnalyticsEngineInputs", WrapperNamespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class DeleteAnalyticsEngineInputsRequest {
        
        [System.Xml.Serialization.XmlElementAttribute("ConfigurationToken")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/analyticsdevice/wsdl", Order=0)]
        public string[] ConfigurationToken;
        
        public DeleteAnalyticsEngineInputsRequest() {
        }
        
        public DeleteAnalyticsEngineInputsRequest(string[] ConfigurationToken) {
            this.ConfigurationToken = ConfigurationToken;
        }
    }
}
