/*
 * Live-viewer settings for cameras shown on plans. They prefer and use only the main stream, with
 * no sound and no preview images, and apply the rotation given to the constructor to that stream.
 * The channel is attached later through SetRtChannel; RealTimeCameraChannel and ChannelName read
 * whatever was set last.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.DecodingProviding;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.VideoViewerInitParams
{
    /// <summary>
    /// Параметры просмотрщика видео
    /// </summary>
    internal class ConfiguratorPlansRtViewerInitParams : RtViewerInitParams
    {
        private RotationModes _mainStreamRotationMode;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="mainStreamRotationMode">Режим переворота видео основного потока</param>
        public ConfiguratorPlansRtViewerInitParams(RotationModes mainStreamRotationMode)
        {
            _mainStreamRotationMode = mainStreamRotationMode;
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
        /// Канал (текущая камера)
        /// </summary>
        RealTimeCameraChannel _rtChannel;

        public override bool UseAlternativeStream { get { return false; } }
        public override bool HasMainSoundStream { get { return false; } }
        public override bool HasAlternativeSoundStream { get { return false; } }

        /// <summary>
        /// Отключить декодирование видеопотоков
        /// </summary>
        public override bool IsRealTimeDisabled { get { return false; } }
       
        public override RotationModes MainStreamRotationMode { get { return _mainStreamRotationMode; } }


        public override bool IsPreviewImagesEnabled
        {
            get { return false; }
        }

        public override RealTimeCameraChannel RealTimeCameraChannel
        {
            get { return _rtChannel; }
        }

        public override string ChannelName
        {
            get
            {
                // An empty name is reported until a channel is attached.
                if (_rtChannel == null)
                    return "";

                return _rtChannel.Name;
            }
        }

        /// <summary>
        /// May be called again to switch channels; both channel properties reflect the latest
        /// value.
        /// </summary>
        public void SetRtChannel(RealTimeCameraChannel rtChannel)
        {
            _rtChannel = rtChannel;
        }
    }
}
