namespace CalraTec {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetPositionCodesResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    public class GetPositionCodesResponse {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        [MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string[] GetPositionCodesResult;
        
        public GetPositionCodesResponse() {
        }
        
        public GetPositionCodesResponse(string[] GetPositionCodesResult) {
            this.GetPositionCodesResult = GetPositionCodesResult;
        }
    }
}
