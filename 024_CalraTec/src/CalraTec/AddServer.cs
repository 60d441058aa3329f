namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    [MessageContract(WrapperName = "AddServerResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AddServerResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string AddServerResult;

        public AddServerResponse()
        {
        }

        public AddServerResponse(string AddServerResult)
        {
            this.AddServerResult = AddServerResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddServer", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddServerRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string networkId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public ServerType serverType;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string url;

        #endregion
        #region Constructors

        public AddServerRequest()
        {
        }

        public AddServerRequest(string networkId, ServerType serverType, string url)
        {
            this.networkId = networkId;
            this.serverType = serverType;
            this.url = url;
        }

        #endregion
    }
}
