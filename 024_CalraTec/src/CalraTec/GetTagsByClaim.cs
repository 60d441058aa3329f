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
    [MessageContract(WrapperName="GetTagsByClaim", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetTagsByClaimRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [XmlElement(IsNullable=true)]
        public string claim;
        
        public GetTagsByClaimRequest()
        {
        }
        
        public GetTagsByClaimRequest(string claim)
        {
            this.claim = claim;
        }
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetTagsByClaimResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetTagsByClaimResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [XmlArray(IsNullable=true)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Tag")]
        public TagFullInfo[] GetTagsByClaimResult;
        
        public GetTagsByClaimResponse()
        {
        }
        
        public GetTagsByClaimResponse(TagFullInfo[] GetTagsByClaimResult)
        {
            this.GetTagsByClaimResult = GetTagsByClaimResult;
        }
    }
}
