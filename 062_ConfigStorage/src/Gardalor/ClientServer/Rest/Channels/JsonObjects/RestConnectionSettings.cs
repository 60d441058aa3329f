using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>How a channel connects to its camera. The model is always given; any other value left null leaves the channel's own.</summary>
    public class RestConnectionSettings
    {
        public Guid ModelId { get; set; }

        public string Hostname { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public bool? Ipv6Enabled { get; set; }

        public bool? MultiChannelServerEnabled { get; set; }

        public int? MultiChannelServerChannelNum { get; set; }

        public bool? SoundReceivingEnabled { get; set; }

        public bool? SoundTransmittingEnabled { get; set; }

        public int? SoundVolume { get; set; }

        public bool? PtzEnabled { get; set; }

        public bool? IoProcessingEnabled { get; set; }

        public bool? DirectNetworkConnectionToCameraEnabled { get; set; }

        public bool? GpuClientVideoDecodingEnabled { get; set; }

        public bool? AlternativeVideoDecoderEnabled { get; set; }

        public bool? IsSecureConnectionEnabled { get; set; }

        public List<RestExternalNetworkPortInfo> ExternalNetworkPorts { get; set; }

        public bool? AltVideoStreamEnabled { get; set; }

        public VideoStreamFormats? MainVideoStreamFormat { get; set; }

        public VideoStreamFormats? AltVideoStreamFormat { get; set; }

        public string MainVideoAdditionalParams { get; set; }

        public string AltVideoAdditionalParams { get; set; }

        public RotationModes? MainStreamRotationMode { get; set; }

        public RotationModes? AltStreamRotationMode { get; set; }

        public RestStreamsSettings StreamsSettings { get; set; }
    }
}
