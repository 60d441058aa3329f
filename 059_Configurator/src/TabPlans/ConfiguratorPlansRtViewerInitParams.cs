/*
 * Supplies the real-time viewer setup for the plans tab. Its answers are fixed: the secondary
 * low-resolution stream is preferred, real time is enabled and preview images are off. The channel
 * is set after construction through SetRtChannel. The constructor stores one rotation mode, runs
 * the dependency injector on the new instance and then requires the Main stream type.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabPlans
{
    class ConfiguratorPlansRtViewerInitParams : RtViewerInitParams
    {
        private RealTimeCameraChannel _rtChannel;
        private RotationModes _rotationModes;

        public override PreferableStreamTypes PreferableStreamType
        {
            get { return PreferableStreamTypes.SecondaryLowResolution; }
        }

        public override Boolean IsRealTimeDisabled
        {
            get { return false; }
        }

        public override Boolean IsPreviewImagesEnabled
        {
            get { return false; }
        }

        public override RealTimeCameraChannel RealTimeCameraChannel
        {
            get { return _rtChannel; }
        }

        public override String ChannelName
        {
            // Returns an empty name while no channel has been set, so reading it before
            // SetRtChannel does not throw.
            get { return _rtChannel == null ? "" : _rtChannel.Name; }
        }

        public ConfiguratorPlansRtViewerInitParams(RotationModes mainStreamRotationMode, ITimeZoneSettingsProvider timeZoneSettingsProvider)
            :base(timeZoneSettingsProvider)
        {
            _rotationModes = mainStreamRotationMode;
            VideoViewerInitParamsDependencyInjector.Instance.InjectDependencies(this);
            RequiredStreamType = StreamTypes.Main;
        }

        public override RotationModes GetRotationMode(StreamTypes streamType)
        {
            // streamType is ignored, so the mode given to the constructor applies to every stream
            // type.
            return _rotationModes;
        }

        public void SetRtChannel(RealTimeCameraChannel rtChannel)
        {
            _rtChannel = rtChannel;
        }
    }
}
