namespace CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsDayScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAcsDayScheduleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AcsDaySchedule GetAcsDayScheduleResult;
        
        public GetAcsDayScheduleResponse() {
        }
        
        public GetAcsDayScheduleResponse(AcsDaySchedule GetAcsDayScheduleResult) {
            this.GetAcsDayScheduleResult = GetAcsDayScheduleResult;
        }
    }
}
