/*
 * Live-viewer settings for the configurator that show a channel's alternative stream. They prefer
 * the Sec stream, set UseAlternativeStream, report no main sound and disable preview images. One
 * flag set through SetHasAltSoundStream drives both alternative sound and sound receiving.
 * AdditionalDecodingInfo looks up the channel's config by ChannelId and falls back to Empty. Both
 * streams share the rotation given to the constructor.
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
    internal class AltConfiguratorRtViewerInitParams : RtViewerInitParams
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="channelsConfigReader">Источник конфигурации каналов</param>
        /// <param name="rotationMode">Режим переворота видео</param>
        public AltConfiguratorRtViewerInitParams(IChannelsConfigReader channelsConfigReader, RotationModes rotationMode)
        {
            // The reader is required because AdditionalDecodingInfo calls it on every read.
            if (channelsConfigReader == null) throw new ArgumentNullException("channelsConfigReader");
            _channelsConfigReader = channelsConfigReader;
            _rotationMode = rotationMode;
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
        /// Тип потока, который следует показать в режиме живого видео
        /// </summary>
        public override PreferableStreamTypes PreferableStreamType
        {
            get
            {
                return PreferableStreamTypes.Sec;
            }

        }

        /// <summary>
        /// Информация о заголовке окна
        /// </summary>
        public override ViewerTitleParametersBase ViewerTitleParameters
        {
            get
            {
                // A new title object is built on each read, so changing one returned instance does
                // not affect the next read.
                var titleParams = new DefaultViewerTitleParameters() { CaptionParameters = new CaptionParameters() { CaptionFontSize = 9.0 } };
                titleParams.SwitchProperty(ViewerTitleInfoType.ChannelName);
                return titleParams;
            }
        }

        /// <summary>
        /// Pазрешить (или нет) получить изображения для возможности создания превьюшек к видеоархивам / скриншотов
        /// </summary>
        public override bool IsPreviewImagesEnabled
        {
            get { return false; }
        }
        public override bool HasMainSoundStream { get { return false; } }

        /// <summary>
        /// False until SetHasAltSoundStream is called; HasAlternativeSoundStream and
        /// IsSoundReceivingEnabled both follow it.
        /// </summary>
        private bool _hasAltSoundStream;
        public override bool HasAlternativeSoundStream { get { return _hasAltSoundStream; } }
        public override bool IsSoundReceivingEnabled { get { return _hasAltSoundStream; } }

        public override bool UseAlternativeStream { get { return true; } }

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

                // ChannelId comes from the base class and is read at the moment the property is
                // read.
                var channelConf = _channelsConfigReader.FindChannelConfig(ChannelId);
                if (channelConf == null)
                {
                    return AdditionalDecodingInfo.Empty;
                }

                return channelConf.ChDef.GetAdditionalDecodingInfo();
            }
        }
        
        /// <summary>
        /// Changes what the two sound properties report on their next read.
        /// </summary>
        public void SetHasAltSoundStream(bool mode)
        {
            _hasAltSoundStream = mode;
        }

        /// <summary>
        /// The same rotation serves the main and alternative streams.
        /// </summary>
        private readonly RotationModes _rotationMode;
        public override RotationModes MainStreamRotationMode { get { return _rotationMode; } }
        public override RotationModes AltStreamRotationMode { get { return _rotationMode; } }
    }
}
