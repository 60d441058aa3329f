namespace CalraTec {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="Process", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    public class ProcessRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public CalraTec.Operation operation;
        
        [MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string connectionId;
        
        public ProcessRequest() {
        }
        
        public ProcessRequest(CalraTec.Operation operation, string connectionId) {
            this.operation = operation;
            this.connectionId = connectionId;
        }
    }
}
