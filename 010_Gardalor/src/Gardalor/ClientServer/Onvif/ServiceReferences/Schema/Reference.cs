// The ONVIF schema types (http://www.onvif.org/ver10/schema) that the device endpoint's contracts and
// its profile generator use: the members it fills, in the schema's order, as XmlSerializer data types.
// A type the contracts only name, and that nothing fills, has no members.
using System.Xml.Serialization;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Schema
{
    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class ConfigurationEntity
    {
        public string Name;

        public int UseCount;

        [XmlAttribute]
        public string token;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class DeviceEntity
    {
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Profile
    {
        public string Name;

        public VideoSourceConfiguration VideoSourceConfiguration;

        public AudioSourceConfiguration AudioSourceConfiguration;

        public VideoEncoderConfiguration VideoEncoderConfiguration;

        public AudioEncoderConfiguration AudioEncoderConfiguration;

        [XmlAttribute]
        public string token;

        [XmlAttribute]
        public bool @fixed;

        [XmlIgnore]
        public bool fixedSpecified;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class VideoSourceConfiguration : ConfigurationEntity
    {
        public string SourceToken;

        public IntRectangle Bounds;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class IntRectangle
    {
        [XmlAttribute]
        public int width;

        [XmlAttribute]
        public int height;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class VideoEncoderConfiguration : ConfigurationEntity
    {
        public VideoEncoding Encoding;

        public VideoResolution Resolution;

        public float Quality;

        public VideoRateControl RateControl;

        public H264Configuration H264;

        public MulticastConfiguration Multicast;

        [XmlElement(DataType = "duration")]
        public string SessionTimeout;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum VideoEncoding
    {
        JPEG,
        H264
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class VideoResolution
    {
        public int Width;

        public int Height;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class VideoRateControl
    {
        public int FrameRateLimit;

        public int EncodingInterval;

        public int BitrateLimit;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class H264Configuration
    {
        public int GovLength;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class MulticastConfiguration
    {
        public IPAddress Address;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class IPAddress
    {
        public string IPv4Address;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AudioSourceConfiguration : ConfigurationEntity
    {
        public string SourceToken;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AudioEncoderConfiguration : ConfigurationEntity
    {
        public AudioEncoding Encoding;

        public int Bitrate;

        public int SampleRate;

        public MulticastConfiguration Multicast;

        [XmlElement(DataType = "duration")]
        public string SessionTimeout;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum AudioEncoding
    {
        G711
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class StreamSetup
    {
        public StreamType Stream;

        public Transport Transport;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum StreamType
    {
        [XmlEnum("RTP-Unicast")]
        RTPUnicast,
        [XmlEnum("RTP-Multicast")]
        RTPMulticast
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Transport
    {
        public TransportProtocol Protocol;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum TransportProtocol
    {
        UDP,
        TCP,
        RTSP,
        HTTP
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class MediaUri
    {
        [XmlElement(DataType = "anyURI")]
        public string Uri;

        public bool InvalidAfterConnect;

        public bool InvalidAfterReboot;

        [XmlElement(DataType = "duration")]
        public string Timeout;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class Config
    {
        [XmlAttribute]
        public string Name;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class SourceIdentification
    {
        public string Name;

        [XmlElement("Token")]
        public string[] Token;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AnalyticsEngineInput : ConfigurationEntity
    {
        public SourceIdentification SourceIdentification;

        public VideoEncoderConfiguration VideoInput;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AnalyticsEngineControl : ConfigurationEntity
    {
        public string EngineToken;

        public string EngineConfigToken;

        [XmlElement("InputToken")]
        public string[] InputToken;

        [XmlElement("ReceiverToken")]
        public string[] ReceiverToken;

        public Config Subscription;

        public ModeOfOperation Mode;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public enum ModeOfOperation
    {
        Active
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AnalyticsEngine : ConfigurationEntity
    {
        public AnalyticsDeviceEngineConfiguration AnalyticsEngineConfiguration;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AnalyticsDeviceEngineConfiguration
    {
        [XmlElement("EngineConfiguration")]
        public EngineConfiguration[] EngineConfiguration;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class EngineConfiguration
    {
        public VideoAnalyticsConfiguration VideoAnalyticsConfiguration;

        public AnalyticsEngineInputInfo AnalyticsEngineInputInfo;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class AnalyticsEngineInputInfo
    {
        public Config InputInfo;
    }

    [XmlType(Namespace = "http://www.onvif.org/ver10/schema")]
    public class VideoAnalyticsConfiguration : ConfigurationEntity
    {
    }

    public class AudioDecoderConfiguration { }
    public class AudioDecoderConfigurationOptions { }
    public class AudioEncoder2Configuration { }
    public class AudioEncoderConfigurationOptions { }
    public class AudioOutputConfiguration { }
    public class AudioOutputConfigurationOptions { }
    public class AudioSourceConfigurationOptions { }
    public class ConfigOptions { }
    public class MetadataConfiguration { }
    public class MetadataConfigurationOptions { }
    public class OSDConfiguration { }
    public class OSDConfigurationOptions { }
    public class VideoEncoder2Configuration { }
    public class VideoEncoderConfigurationOptions { }
    public class VideoSourceConfigurationOptions { }
}
