namespace CalraTec
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SetPropertyResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class SetPropertyResponse
    {
    }

    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SetProperty", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class SetPropertyRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public ResourceType resourceType;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public string resourceId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string propertyName;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        [XmlElement(IsNullable = true)]
        public string propertyValue;

        #endregion
        #region Constructors

        public SetPropertyRequest()
        {
        }

        public SetPropertyRequest(ResourceType resourceType, string resourceId, string propertyName, string propertyValue)
        {
            this.resourceType = resourceType;
            this.resourceId = resourceId;
            this.propertyName = propertyName;
            this.propertyValue = propertyValue;
        }

        #endregion
    }
}
