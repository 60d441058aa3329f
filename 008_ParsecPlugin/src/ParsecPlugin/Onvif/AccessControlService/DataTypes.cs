// The access-control service's data types and the messages of its access point calls, written from
// their generated client in Reference.cs (the rest of the generated file was not in the sources):
// only the members the plug-in reads are filled.
using System.ServiceModel;
using System.Xml.Serialization;

namespace ParsecPlugin.Onvif.AccessControlService
{
    [XmlType(Namespace = PACSNamespace.Value)]
    public class AccessPointInfo
    {
        [XmlAttribute]
        public string token { get; set; }

        public string Name { get; set; }
    }

    [XmlType(Namespace = PACSNamespace.Value)]
    public class AccessPoint : AccessPointInfo
    {
    }

    [XmlType(Namespace = PACSNamespace.Value)]
    public class AreaInfo
    {
    }

    [XmlType(Namespace = PACSNamespace.Value)]
    public class Area : AreaInfo
    {
    }

    [XmlType(Namespace = PACSNamespace.Value)]
    public class AccessPointState
    {
    }

    [XmlType(Namespace = PACSNamespace.Value)]
    public class ServiceCapabilities
    {
    }

    [MessageContract(WrapperName = "GetAccessPointInfo", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointInfoRequest
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0), XmlElement("Token")]
        public string[] Token;
    }

    [MessageContract(WrapperName = "GetAccessPointInfoResponse", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointInfoResponse
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0), XmlElement("AccessPointInfo")]
        public AccessPointInfo[] AccessPointInfo;
    }

    [MessageContract(WrapperName = "GetAccessPointInfoList", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointInfoListRequest
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0)]
        public int Limit;

        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 1)]
        public string StartReference;
    }

    [MessageContract(WrapperName = "GetAccessPointInfoListResponse", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointInfoListResponse
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0)]
        public string NextStartReference;

        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 1), XmlElement("AccessPointInfo")]
        public AccessPointInfo[] AccessPointInfo;
    }

    [MessageContract(WrapperName = "GetAccessPoints", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointsRequest
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0), XmlElement("Token")]
        public string[] Token;
    }

    [MessageContract(WrapperName = "GetAccessPointsResponse", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointsResponse
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0), XmlElement("AccessPoint")]
        public AccessPoint[] AccessPoint;
    }

    [MessageContract(WrapperName = "GetAccessPointList", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointListRequest
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0)]
        public int Limit;

        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 1)]
        public string StartReference;
    }

    [MessageContract(WrapperName = "GetAccessPointListResponse", WrapperNamespace = PACSNamespace.Value, IsWrapped = true)]
    public class GetAccessPointListResponse
    {
        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 0)]
        public string NextStartReference;

        [MessageBodyMember(Namespace = PACSNamespace.Value, Order = 1), XmlElement("AccessPoint")]
        public AccessPoint[] AccessPoint;
    }
}
