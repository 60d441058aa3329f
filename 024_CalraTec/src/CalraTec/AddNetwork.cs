namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    [MessageContract(WrapperName = "AddNetworkResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddNetworkResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string AddNetworkResult;

        public AddNetworkResponse()
        {
        }

        public AddNetworkResponse(string AddNetworkResult)
        {
            this.AddNetworkResult = AddNetworkResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddNetwork", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddNetworkRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string networkId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string gatewayUrl;

        #endregion
        #region Constructors

        public AddNetworkRequest()
        {
        }

        public AddNetworkRequest(string networkId, string gatewayUrl)
        {
            this.networkId = networkId;
            this.gatewayUrl = gatewayUrl;
        }

        #endregion
    }
}
