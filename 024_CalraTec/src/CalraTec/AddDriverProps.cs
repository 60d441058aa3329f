namespace CalraTec {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriverPropsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class AddDriverPropsResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriverProps", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class AddDriverPropsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string parentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string parentPropertyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string driverType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.Net.Services.Enti" +
            "ties")]
        public LPropertyValue[] properties;
        
        public AddDriverPropsRequest() {
        }
        
        public AddDriverPropsRequest(string parentId, string parentPropertyName, string driverType, LPropertyValue[] properties) {
            this.parentId = parentId;
            this.parentPropertyName = parentPropertyName;
            this.driverType = driverType;
            this.properties = properties;
        }
    }
}
