namespace CalraTec
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "RemoveDriverResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class RemoveDriverResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public LDriverFullInfo RemoveDriverResult;

        public RemoveDriverResponse()
        {
        }

        public RemoveDriverResponse(LDriverFullInfo RemoveDriverResult)
        {
            this.RemoveDriverResult = RemoveDriverResult;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "RemoveDriver", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [DebuggerStepThrough]
    public class RemoveDriverRequest
    {

        #region Fields

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string driverId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public bool isProcessing;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public bool isProcessingAccessPoint;

        #endregion
        #region Constructors

        public RemoveDriverRequest()
        {
        }

        public RemoveDriverRequest(string driverId, bool isProcessing, bool isProcessingAccessPoint)
        {
            this.driverId = driverId;
            this.isProcessing = isProcessing;
            this.isProcessingAccessPoint = isProcessingAccessPoint;
        }

        #endregion
    }
}
