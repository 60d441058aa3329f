namespace CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsDaySchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAcsDayScheduleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        
        public GetAcsDayScheduleRequest() {
        }
        
        public GetAcsDayScheduleRequest(string id) {
            this.id = id;
        }
    }
}
