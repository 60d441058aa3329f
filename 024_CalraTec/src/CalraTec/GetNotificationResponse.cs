namespace CalraTec {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetNotificationResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    public class GetNotificationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public CalraTec.NotificationInfo GetNotificationResult;
        
        public GetNotificationResponse() {
        }
        
        public GetNotificationResponse(CalraTec.NotificationInfo GetNotificationResult) {
            this.GetNotificationResult = GetNotificationResult;
        }
    }

}
