// The messages of the ONVIF media service (IMedia) that its service answers: GetProfiles' request and
// response. The other operations' messages are only named by the contract and have no members.
using System.ServiceModel;
using System.Xml.Serialization;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media
{
    [MessageContract(WrapperName = "GetProfiles", WrapperNamespace = "http://www.onvif.org/ver10/media/wsdl", IsWrapped = true)]
    public class GetProfilesRequest
    {
    }

    [MessageContract(WrapperName = "GetProfilesResponse", WrapperNamespace = "http://www.onvif.org/ver10/media/wsdl", IsWrapped = true)]
    public class GetProfilesResponse
    {
        [XmlElement("Profiles")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver10/media/wsdl", Order = 0)]
        public Schema.Profile[] Profiles;

        public GetProfilesResponse()
        {
        }

        public GetProfilesResponse(Schema.Profile[] profiles)
        {
            Profiles = profiles;
        }
    }

    public class Capabilities { }
    public class CreateOSDRequest { }
    public class CreateOSDResponse { }
    public class DeleteOSDRequest { }
    public class DeleteOSDResponse { }
    public class GetAudioDecoderConfigurationsRequest { }
    public class GetAudioDecoderConfigurationsResponse { }
    public class GetAudioEncoderConfigurationsRequest { }
    public class GetAudioEncoderConfigurationsResponse { }
    public class GetAudioOutputConfigurationsRequest { }
    public class GetAudioOutputConfigurationsResponse { }
    public class GetAudioOutputsRequest { }
    public class GetAudioOutputsResponse { }
    public class GetAudioSourceConfigurationsRequest { }
    public class GetAudioSourceConfigurationsResponse { }
    public class GetAudioSourcesRequest { }
    public class GetAudioSourcesResponse { }
    public class GetCompatibleAudioDecoderConfigurationsRequest { }
    public class GetCompatibleAudioDecoderConfigurationsResponse { }
    public class GetCompatibleAudioEncoderConfigurationsRequest { }
    public class GetCompatibleAudioEncoderConfigurationsResponse { }
    public class GetCompatibleAudioOutputConfigurationsRequest { }
    public class GetCompatibleAudioOutputConfigurationsResponse { }
    public class GetCompatibleAudioSourceConfigurationsRequest { }
    public class GetCompatibleAudioSourceConfigurationsResponse { }
    public class GetCompatibleMetadataConfigurationsRequest { }
    public class GetCompatibleMetadataConfigurationsResponse { }
    public class GetCompatibleVideoAnalyticsConfigurationsRequest { }
    public class GetCompatibleVideoAnalyticsConfigurationsResponse { }
    public class GetCompatibleVideoEncoderConfigurationsRequest { }
    public class GetCompatibleVideoEncoderConfigurationsResponse { }
    public class GetCompatibleVideoSourceConfigurationsRequest { }
    public class GetCompatibleVideoSourceConfigurationsResponse { }
    public class GetMetadataConfigurationsRequest { }
    public class GetMetadataConfigurationsResponse { }
    public class GetOSDOptionsRequest { }
    public class GetOSDOptionsResponse { }
    public class GetOSDRequest { }
    public class GetOSDResponse { }
    public class GetOSDsRequest { }
    public class GetOSDsResponse { }
    public class GetVideoAnalyticsConfigurationsRequest { }
    public class GetVideoAnalyticsConfigurationsResponse { }
    public class GetVideoEncoderConfigurationsRequest { }
    public class GetVideoEncoderConfigurationsResponse { }
    public class GetVideoSourceConfigurationsRequest { }
    public class GetVideoSourceConfigurationsResponse { }
    public class GetVideoSourceModesRequest { }
    public class GetVideoSourceModesResponse { }
    public class GetVideoSourcesRequest { }
    public class GetVideoSourcesResponse { }
    public class SetOSDRequest { }
    public class SetOSDResponse { }
}
