namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddLocalServerResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class AddLocalServerResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string AddLocalServerResult;

        public AddLocalServerResponse()
        {
        }

        public AddLocalServerResponse(string AddLocalServerResult)
        {
            this.AddLocalServerResult = AddLocalServerResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddLocalServer", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddLocalServerRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public ServerType serverType;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string url;

        #endregion
        #region Constructors

        public AddLocalServerRequest()
        {
        }

        public AddLocalServerRequest(ServerType serverType, string url)
        {
            this.serverType = serverType;
            this.url = url;
        }

        #endregion
    }
}
