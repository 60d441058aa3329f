namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    [MessageContract(WrapperName = "AddRootDriverPropsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AddRootDriverPropsResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string AddRootDriverPropsResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddRootDriverProps", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddRootDriverPropsRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string serverId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string driverType;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.Net.Services.Entities")]
        public LPropertyValue[] properties;

        #endregion
        #region Constructors

        public AddRootDriverPropsRequest()
        {
        }

        public AddRootDriverPropsRequest(string serverId, string driverType, LPropertyValue[] properties)
        {
            this.serverId = serverId;
            this.driverType = driverType;
            this.properties = properties;
        }

        #endregion
    }
}
