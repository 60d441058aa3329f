// The types that the ONVIF media 2 contract (IMedia2) and its messages name; no service answers it here,
// so they have no members.
namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media2
{
    public class AddConfigurationRequest { }
    public class AddConfigurationResponse { }
    public class AudioDecoderConfiguration { }
    public class AudioEncoder2Configuration { }
    public class AudioEncoder2ConfigurationOptions { }
    public class AudioOutputConfiguration { }
    public class AudioSourceConfiguration { }
    public class Capabilities2 { }
    public class CreateProfileRequest { }
    public class CreateProfileResponse { }
    public class EncoderInstanceInfo { }
    public class GetAnalyticsConfigurationsRequest { }
    public class GetAudioDecoderConfigurationOptionsRequest { }
    public class GetAudioDecoderConfigurationsRequest1 { }
    public class GetAudioEncoderConfigurationOptionsRequest { }
    public class GetAudioEncoderConfigurationsRequest1 { }
    public class GetAudioOutputConfigurationsRequest1 { }
    public class GetAudioSourceConfigurationsRequest1 { }
    public class GetMetadataConfigurationsRequest1 { }
    public class GetProfilesRequest1 { }
    public class GetProfilesResponse1 { }
    public class GetSnapshotUriRequest { }
    public class GetStreamUriRequest { }
    public class GetVideoEncoderConfigurationOptionsRequest { }
    public class GetVideoEncoderConfigurationsRequest1 { }
    public class GetVideoEncoderConfigurationsResponse1 { }
    public class GetVideoSourceConfigurationsRequest1 { }
    public class GetVideoSourceConfigurationsResponse1 { }
    public class Mask { }
    public class MaskOptions { }
    public class MetadataConfiguration { }
    public class OSDConfiguration { }
    public class RemoveConfigurationRequest { }
    public class RemoveConfigurationResponse { }
    public class VideoAnalyticsConfiguration { }
    public class VideoEncoder2ConfigurationOptions { }
    public class VideoSourceMode1 { }
}
