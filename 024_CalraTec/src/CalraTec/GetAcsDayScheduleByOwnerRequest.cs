namespace CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsDayScheduleByOwner", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAcsDayScheduleByOwnerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AcsScheduleOwnerType owner;
        
        public GetAcsDayScheduleByOwnerRequest() {
        }
        
        public GetAcsDayScheduleByOwnerRequest(string id, AcsScheduleOwnerType owner) {
            this.id = id;
            this.owner = owner;
        }
    }
}
