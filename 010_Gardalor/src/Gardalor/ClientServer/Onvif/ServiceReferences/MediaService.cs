namespace Gardalor.ClientServer.Onvif.ServiceReferences
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Gardalor.Config;
    using Gardalor.Config.CameraStreams;
    using Gardalor.ClientServer.Onvif.ServiceReferences.Media;
    using StreamTypes = Gardalor.StreamTypes;

    /// <summary>
    /// The ONVIF media service: a profile for each stream the server hands out (each enabled stream, in a
    /// format the RTSP server distributes, of the channels OnvifChannelProvider gives) and the RTSP URI of
    /// a profile's stream. The profiles are the channels as configured; the other media operations,
    /// which would change or describe more than that, are refused.
    /// </summary>
    internal class MediaService : IMedia
    {
        readonly OnvifChannelProvider _channelProvider;
        readonly OnvifProfileGenerator _profileGenerator;
        readonly ICameraStreamSettingsProvider _cameraStreamSettingsProvider;

        public MediaService(OnvifChannelProvider channelProvider, OnvifProfileGenerator profileGenerator, IChannelsConfigReader channelsConfigReader)
        {
            _channelProvider = channelProvider;
            _profileGenerator = profileGenerator;
            _cameraStreamSettingsProvider = new CameraStreamSettingsProvider(channelsConfigReader);
        }

        static public string BuildServiceAddress(string baseAddress)
        {
            return baseAddress + "/onvif/media";
        }

        public GetProfilesResponse GetProfiles(GetProfilesRequest request)
        {
            var profiles = new List<Schema.Profile>();
            foreach (SecChannel channel in _channelProvider.GetOnvifCompatibleSecChannels())
            {
                foreach (StreamTypes streamType in _cameraStreamSettingsProvider.GetEnabledStreamTypes(channel.Id))
                {
                    if (_channelProvider.IsVideoStreamFormatDistributionSupported(channel.StreamsSettings[streamType].Parameters.StreamFormat))
                    {
                        profiles.Add(_profileGenerator.GenerateProfile(channel, new ChannelStreamToken(channel.Id, streamType)));
                    }
                }
            }
            return new GetProfilesResponse(profiles.ToArray());
        }

        public Schema.Profile GetProfile(string ProfileToken)
        {
            ChannelStreamToken token = ChannelStreamToken.Parse(ProfileToken);
            SecChannel channel = _channelProvider.GetOnvifCompatibleSecChannels().First(ch => ch.Id == token.ChannelId);
            return _profileGenerator.GenerateProfile(channel, token);
        }

        /// <summary>
        /// Like the analytics device's stream URI: unicast RTSP only, addressed at the host the client
        /// reached this service on.
        /// </summary>
        public Schema.MediaUri GetStreamUri(Schema.StreamSetup StreamSetup, string ProfileToken)
        {
            if (StreamSetup?.Stream == Schema.StreamType.RTPMulticast || StreamSetup?.Transport?.Protocol == Schema.TransportProtocol.UDP)
            {
                throw new ArgumentException("Requested RTSP stream parameters not supported");
            }
            string host = OperationContext.Current.IncomingMessageProperties.Via.Host;
            return new Schema.MediaUri
            {
                Uri = _channelProvider.CreateStreamUri(host, ChannelStreamToken.Parse(ProfileToken)),
                Timeout = "PT0S"
            };
        }

        private static FaultException NotSupported()
        {
            return new FaultException(new FaultReason("The server's media profiles are its channels as configured; this operation is not supported"),
                FaultCode.CreateReceiverFaultCode("ActionNotSupported", "http://www.onvif.org/ver10/error"));
        }

        Capabilities IMedia.GetServiceCapabilities() { throw NotSupported(); }
        GetVideoSourcesResponse IMedia.GetVideoSources(GetVideoSourcesRequest request) { throw NotSupported(); }
        GetAudioSourcesResponse IMedia.GetAudioSources(GetAudioSourcesRequest request) { throw NotSupported(); }
        GetAudioOutputsResponse IMedia.GetAudioOutputs(GetAudioOutputsRequest request) { throw NotSupported(); }
        Schema.Profile IMedia.CreateProfile(string Name, string Token) { throw NotSupported(); }
        void IMedia.AddVideoEncoderConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveVideoEncoderConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddVideoSourceConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveVideoSourceConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddAudioEncoderConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveAudioEncoderConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddAudioSourceConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveAudioSourceConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddPTZConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemovePTZConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddVideoAnalyticsConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveVideoAnalyticsConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddMetadataConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveMetadataConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddAudioOutputConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveAudioOutputConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.AddAudioDecoderConfiguration(string ProfileToken, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.RemoveAudioDecoderConfiguration(string ProfileToken) { throw NotSupported(); }
        void IMedia.DeleteProfile(string ProfileToken) { throw NotSupported(); }
        GetVideoSourceConfigurationsResponse IMedia.GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request) { throw NotSupported(); }
        GetVideoEncoderConfigurationsResponse IMedia.GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request) { throw NotSupported(); }
        GetAudioSourceConfigurationsResponse IMedia.GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request) { throw NotSupported(); }
        GetAudioEncoderConfigurationsResponse IMedia.GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request) { throw NotSupported(); }
        GetVideoAnalyticsConfigurationsResponse IMedia.GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request) { throw NotSupported(); }
        GetMetadataConfigurationsResponse IMedia.GetMetadataConfigurations(GetMetadataConfigurationsRequest request) { throw NotSupported(); }
        GetAudioOutputConfigurationsResponse IMedia.GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request) { throw NotSupported(); }
        GetAudioDecoderConfigurationsResponse IMedia.GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request) { throw NotSupported(); }
        Schema.VideoSourceConfiguration IMedia.GetVideoSourceConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.VideoEncoderConfiguration IMedia.GetVideoEncoderConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.AudioSourceConfiguration IMedia.GetAudioSourceConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.AudioEncoderConfiguration IMedia.GetAudioEncoderConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.VideoAnalyticsConfiguration IMedia.GetVideoAnalyticsConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.MetadataConfiguration IMedia.GetMetadataConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.AudioOutputConfiguration IMedia.GetAudioOutputConfiguration(string ConfigurationToken) { throw NotSupported(); }
        Schema.AudioDecoderConfiguration IMedia.GetAudioDecoderConfiguration(string ConfigurationToken) { throw NotSupported(); }
        GetCompatibleVideoEncoderConfigurationsResponse IMedia.GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleVideoSourceConfigurationsResponse IMedia.GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleAudioEncoderConfigurationsResponse IMedia.GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleAudioSourceConfigurationsResponse IMedia.GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleVideoAnalyticsConfigurationsResponse IMedia.GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleMetadataConfigurationsResponse IMedia.GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleAudioOutputConfigurationsResponse IMedia.GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request) { throw NotSupported(); }
        GetCompatibleAudioDecoderConfigurationsResponse IMedia.GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request) { throw NotSupported(); }
        void IMedia.SetVideoSourceConfiguration(Schema.VideoSourceConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetVideoEncoderConfiguration(Schema.VideoEncoderConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetAudioSourceConfiguration(Schema.AudioSourceConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetAudioEncoderConfiguration(Schema.AudioEncoderConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetVideoAnalyticsConfiguration(Schema.VideoAnalyticsConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetMetadataConfiguration(Schema.MetadataConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetAudioOutputConfiguration(Schema.AudioOutputConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        void IMedia.SetAudioDecoderConfiguration(Schema.AudioDecoderConfiguration Configuration, bool ForcePersistence) { throw NotSupported(); }
        Schema.VideoSourceConfigurationOptions IMedia.GetVideoSourceConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.VideoEncoderConfigurationOptions IMedia.GetVideoEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.AudioSourceConfigurationOptions IMedia.GetAudioSourceConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.AudioEncoderConfigurationOptions IMedia.GetAudioEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.MetadataConfigurationOptions IMedia.GetMetadataConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.AudioOutputConfigurationOptions IMedia.GetAudioOutputConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        Schema.AudioDecoderConfigurationOptions IMedia.GetAudioDecoderConfigurationOptions(string ConfigurationToken, string ProfileToken) { throw NotSupported(); }
        int IMedia.GetGuaranteedNumberOfVideoEncoderInstances(out int JPEG, out int H264, out int MPEG4, string ConfigurationToken) { throw NotSupported(); }
        void IMedia.StartMulticastStreaming(string ProfileToken) { throw NotSupported(); }
        void IMedia.StopMulticastStreaming(string ProfileToken) { throw NotSupported(); }
        void IMedia.SetSynchronizationPoint(string ProfileToken) { throw NotSupported(); }
        Schema.MediaUri IMedia.GetSnapshotUri(string ProfileToken) { throw NotSupported(); }
        GetVideoSourceModesResponse IMedia.GetVideoSourceModes(GetVideoSourceModesRequest request) { throw NotSupported(); }
        bool IMedia.SetVideoSourceMode(string VideoSourceToken, string VideoSourceModeToken) { throw NotSupported(); }
        GetOSDsResponse IMedia.GetOSDs(GetOSDsRequest request) { throw NotSupported(); }
        GetOSDResponse IMedia.GetOSD(GetOSDRequest request) { throw NotSupported(); }
        GetOSDOptionsResponse IMedia.GetOSDOptions(GetOSDOptionsRequest request) { throw NotSupported(); }
        SetOSDResponse IMedia.SetOSD(SetOSDRequest request) { throw NotSupported(); }
        CreateOSDResponse IMedia.CreateOSD(CreateOSDRequest request) { throw NotSupported(); }
        DeleteOSDResponse IMedia.DeleteOSD(DeleteOSDRequest request) { throw NotSupported(); }
    }
}
