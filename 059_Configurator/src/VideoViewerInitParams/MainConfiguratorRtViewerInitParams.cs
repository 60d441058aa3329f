/*
 * Live-viewer settings for the configurator's main view of a channel. They prefer and use the main
 * stream, report no alternative sound and disable preview images. One flag set through
 * SetHasMainSoundStream drives both main sound and sound receiving. AdditionalDecodingInfo looks
 * up the channel's config by ChannelId and returns Empty when there is no config or no matching
 * channel. Both stream rotations return the rotation given to the constructor.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.DecodingProviding;
using Gardalor.GUI;
using GUISDK;
using System;

namespace Configurator.VideoViewerInitParams
{
    /// <summary>
    /// Параметры просмотрщика видео
    /// </summary>
    internal class MainConfiguratorRtViewerInitParams : RtViewerInitParams
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="channelsConfigReader">Источник конфигурации каналов</param>
        /// <param name="rotationMode">Режим переворота видео</param>
        public MainConfiguratorRtViewerInitParams(IChannelsConfigReader channelsConfigReader, RotationModes rotationMode)
        {
            // The reader is required because AdditionalDecodingInfo calls it on every read.
            if (channelsConfigReader == null) throw new ArgumentNullException("channelsConfigReader");
            _channelsConfigReader = channelsConfigReader;
            _rotationMode = rotationMode;
        }

        /// <summary>
        /// Тип потока, который следует показать в режиме живого видео
        /// </summary>
        public override PreferableStreamTypes PreferableStreamType
        {
            get
            {
                return PreferableStreamTypes.Main;
            }
        }

        /// <summary>
        /// Отключить декодирование видеопотоков
        /// </summary>
        public override bool IsRealTimeDisabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// False until SetHasMainSoundStream is called; HasMainSoundStream and
        /// IsSoundReceivingEnabled both follow it.
        /// </summary>
        private bool _hasMainSoundStream;
        public override bool HasMainSoundStream { get { return _hasMainSoundStream; } }
        public override bool IsSoundReceivingEnabled { get { return _hasMainSoundStream; } }

        public override bool IsPreviewImagesEnabled
        {
            get { return false; }
        }

        public override bool HasAlternativeSoundStream { get { return false; } }
        public override bool UseAlternativeStream { get { return false; } }

        private readonly IChannelsConfigReader _channelsConfigReader;
        public override AdditionalDecodingInfo AdditionalDecodingInfo
        {
            get
            {
                // Empty is returned when no channel config exists at all, or when ChannelId has no
                // entry in it.
                if (!_channelsConfigReader.ConfigExists)
                {
                    return AdditionalDecodingInfo.Empty;
                }

                var channelConf = _channelsConfigReader.FindChannelConfig(ChannelId);
                if (channelConf == null)
                {
                    return AdditionalDecodingInfo.Empty;
                }

                return channelConf.ChDef.GetAdditionalDecodingInfo();
            }
        }

        /// <summary>
        /// Информация о заголовке окна
        /// </summary>
        public override ViewerTitleParametersBase ViewerTitleParameters
        {
            get
            {
                // Built anew on each read: the title shows the channel name in a 9-point caption.
                var titleParams = new DefaultViewerTitleParameters();
                titleParams.SwitchProperty(ViewerTitleInfoType.ChannelName);
                titleParams.CaptionParameters = new CaptionParameters() { CaptionFontSize = 9.0 };
                
                return titleParams;
            }
        }

        /// <summary>
        /// Changes what the two sound properties report on their next read.
        /// </summary>
        public void SetHasMainSoundStream(bool mode)
        {
            _hasMainSoundStream = mode;
        }

        /// <summary>
        /// The same rotation serves the main and alternative streams.
        /// </summary>
        private readonly RotationModes _rotationMode;
        public override RotationModes MainStreamRotationMode { get { return _rotationMode; } }
        public override RotationModes AltStreamRotationMode { get { return _rotationMode; } }
    }
}
