namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SaveEmailAddress", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SaveEmailAddressRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [XmlElement(IsNullable=true)]
        public EmailAddressSaveData data;
        
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
        
        public SaveEmailAddressRequest()
        {
        }
        
        public SaveEmailAddressRequest(string id, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            this.id = id;
            this.data = data;
            this.partOfCreateOperation = partOfCreateOperation;
        }
    }
}
