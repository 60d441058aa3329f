/*
 * Sets up the real-time viewer for the configurator. Live video is always enabled, preview images
 * are off, and the required stream type is preferred. Stream settings and decoding information
 * come from the channel configuration reader. Sound stays off until SetSoundStream is called.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;
using Gardalor.GUI;

namespace Configurator.TabCameras
{
    internal sealed class ConfiguratorRtViewerInitParams : RtViewerInitParams
    {
        private readonly IChannelsConfigReader _channelsConfigReader;
        private StreamTypes _soundStreamType;
        private bool _isSoundStreamEnabled;


        /// <summary>
        /// The stream settings provider and the title parameters are created once here and returned
        /// unchanged for the life of the object. Titles show the channel name and index, with
        /// caption font size 9.
        /// </summary>
        public ConfiguratorRtViewerInitParams(StreamTypes requiredStreamType, IChannelsConfigReader channelsConfigReader, ITimeZoneSettingsProvider timeZoneSettingsProvider) :
            base(timeZoneSettingsProvider)
        {
            RequiredStreamType = requiredStreamType;
            _channelsConfigReader = channelsConfigReader;

            CameraStreamSettingsProvider = new CameraStreamSettingProviderWrapper(_channelsConfigReader);
            ViewerTitleParameters = new ViewerTitleParameters
            {
                CaptionParameters = new CaptionParameters { CaptionFontSize = 9 },
                TitleInfoType = ViewerTitleInfoType.ChannelNameAndIndex
            };
        }

        public override bool IsRealTimeDisabled => false;

        public override bool IsPreviewImagesEnabled => false;

        public override Gardalor.DecodingProviding.AdditionalDecodingInfo AdditionalDecodingInfo
        {
            get
            {
                // An empty decoding info is returned when no configuration exists or when the
                // inherited ChannelId has no channel config, so the viewer still gets a value to
                // use.
                if (!_channelsConfigReader.ConfigExists)
                {
                    return Gardalor.DecodingProviding.AdditionalDecodingInfo.Empty;
                }

                var channelConfig = _channelsConfigReader.FindChannelConfig(ChannelId);
                if (channelConfig == null)
                {
                    return Gardalor.DecodingProviding.AdditionalDecodingInfo.Empty;
                }

                return channelConfig.ChDef.GetAdditionalDecodingInfo();
            }
        }

        public override ICameraStreamSettingsProvider CameraStreamSettingsProvider { get; }
        public override IViewerTitleParameters ViewerTitleParameters { get; }


        /// <summary>
        /// Sets the sound stream and enables sound receiving in one step. Nothing here turns sound
        /// off again once it is on.
        /// </summary>
        public void SetSoundStream(StreamTypes streamType)
        {
            _soundStreamType = streamType;
            _isSoundStreamEnabled = true;
        }

        public override StreamTypes SoundStreamType => _soundStreamType;

        public override bool IsSoundReceivingEnabled => _isSoundStreamEnabled;

        public override PreferableStreamTypes PreferableStreamType => PreferableStreamTypes.RequiredType;
    }
}
