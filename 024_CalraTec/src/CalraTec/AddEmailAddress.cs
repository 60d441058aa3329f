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
    [MessageContract(WrapperName="AddEmailAddress", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class AddEmailAddressRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmailAddressOwner owner;
        
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [XmlElement(IsNullable=true)]
        public EmailAddressSaveData data;
        
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        
        public AddEmailAddressRequest()
        {
        }
        
        public AddEmailAddressRequest(EmailAddressOwner owner, string ownerId, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            this.owner = owner;
            this.ownerId = ownerId;
            this.data = data;
            this.partOfCreateOperation = partOfCreateOperation;
        }
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="AddEmailAddressResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class AddEmailAddressResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddEmailAddressResult;
        
        public AddEmailAddressResponse()
        {
        }
        
        public AddEmailAddressResponse(string AddEmailAddressResult)
        {
            this.AddEmailAddressResult = AddEmailAddressResult;
        }
    }
}
