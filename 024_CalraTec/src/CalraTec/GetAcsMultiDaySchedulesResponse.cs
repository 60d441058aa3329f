namespace CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsMultiDaySchedulesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAcsMultiDaySchedulesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
            "ACS.Schedule")]
        public AcsMultiDaySchedule[] GetAcsMultiDaySchedulesResult;
        
        public GetAcsMultiDaySchedulesResponse() {
        }
        
        public GetAcsMultiDaySchedulesResponse(AcsMultiDaySchedule[] GetAcsMultiDaySchedulesResult) {
            this.GetAcsMultiDaySchedulesResult = GetAcsMultiDaySchedulesResult;
        }
    }
}
