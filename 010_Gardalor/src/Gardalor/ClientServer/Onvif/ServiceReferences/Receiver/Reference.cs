// The ONVIF receiver service (http://www.onvif.org/ver10/receiver/wsdl) as ReceiverService answers it:
// its contract, GetReceivers' messages and the receiver types it hands out.
using System.ServiceModel;
using System.Xml.Serialization;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Receiver
{
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/receiver/wsdl", Name = "ReceiverPort")]
    internal interface IReceiverPort
    {
        [OperationContract(Action = "http://www.onvif.org/ver10/receiver/wsdl/GetReceivers")]
        [XmlSerializerFormat]
        GetReceiversResponse GetReceivers(GetReceiversRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/receiver/wsdl/GetReceiver")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "Receiver")]
        Receiver GetReceiver(string ReceiverToken);
    }

    [MessageContract(WrapperName = "GetReceivers", WrapperNamespace = "http://www.onvif.org/ver10/receiver/wsdl", IsWrapped = true)]
    public class GetReceiversRequest
    {
    }

    [MessageContract(WrapperName = "GetReceiversResponse", WrapperNamespace = "http://www.onvif.org/ver10/receiver/wsdl", IsWrapped = true)]
    public class GetReceiversResponse
    {
        [XmlElement("Receivers")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver10/receiver/wsdl", Order = 0)]
        public Receiver[] Receivers;

        public GetReceiversResponse()
        {
        }

        public GetReceiversResponse(Receiver[] receivers)
        {
            Receivers = receivers;
        }
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Receiver
    {
        public string Token;

        public ReceiverConfiguration Configuration;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class ReceiverConfiguration
    {
        public ReceiverMode Mode;

        [XmlElement(DataType = "anyURI")]
        public string MediaUri;

        public Schema.StreamSetup StreamSetup;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum ReceiverMode
    {
        AutoConnect
    }
}
