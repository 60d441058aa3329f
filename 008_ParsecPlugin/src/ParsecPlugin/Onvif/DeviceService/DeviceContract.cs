// The ONVIF device service's service list (the generated proxy was not in the sources), written from
// the plug-in's use: where the device's other services (events, access control) are.
using System.ServiceModel;
using System.Xml.Serialization;

namespace ParsecPlugin.Onvif.DeviceService
{
    [ServiceContract(Namespace = DeviceNamespace.Value)]
    public interface Device
    {
        [OperationContract(Action = DeviceNamespace.Value + "/GetServices", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetServicesResponse GetServices(GetServicesRequest request);
    }

    internal static class DeviceNamespace
    {
        public const string Value = "http://www.onvif.org/ver10/device/wsdl";
    }

    [MessageContract(WrapperName = "GetServices", WrapperNamespace = DeviceNamespace.Value, IsWrapped = true)]
    public class GetServicesRequest
    {
        [MessageBodyMember(Namespace = DeviceNamespace.Value, Order = 0)]
        public bool IncludeCapability;
    }

    [MessageContract(WrapperName = "GetServicesResponse", WrapperNamespace = DeviceNamespace.Value, IsWrapped = true)]
    public class GetServicesResponse
    {
        [MessageBodyMember(Namespace = DeviceNamespace.Value, Order = 0), XmlElement("Service")]
        public Service[] Service;
    }

    [XmlType(Namespace = DeviceNamespace.Value)]
    public class Service
    {
        public string Namespace { get; set; }

        public string XAddr { get; set; }
    }
}
