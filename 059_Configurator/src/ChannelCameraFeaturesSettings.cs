using System.Collections.Generic;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Tour;

namespace Configurator
{
    /// <summary>The camera features of one channel.</summary>
    internal class ChannelCameraFeaturesSettings : ChannelSettingsBase, ICameraFeaturesSettings
    {
        public ChannelCameraFeaturesSettings(SecChannel secChannel)
            : base(secChannel)
        {
        }

        public int SoundVolume
        {
            get => SecChannel.SoundVolume;
            set => SecChannel.SoundVolume = value;
        }

        public PanoramicMode PanoramicMode
        {
            get => SecChannel.PanoramicMode;
            set => SecChannel.PanoramicMode = value;
        }

        public WasherParameters WasherParameters
        {
            get => SecChannel.WasherParameters;
            set => SecChannel.WasherParameters = value;
        }

        public List<PtzTour> PtzTours
        {
            get => SecChannel.PTZTours;
            set => SecChannel.PTZTours = value;
        }

        public bool? IsSecureConnectionEnabled
        {
            get => SecChannel.IsSecureConnectionEnabled;
            set => SecChannel.IsSecureConnectionEnabled = value ?? false;
        }

        public bool? IsSoundActive
        {
            get => SecChannel.IsSoundOn;
            set => SecChannel.IsSoundOn = value ?? false;
        }

        public bool? IsTransmitSoundActive
        {
            get => SecChannel.IsTransmitSoundOn;
            set => SecChannel.IsTransmitSoundOn = value ?? false;
        }

        public bool? IsPtzActive
        {
            get => SecChannel.IsPTZ;
            set => SecChannel.IsPTZ = value ?? false;
        }

        public bool? IsIoProcessingActive
        {
            get => SecChannel.IsIOProcessingOn;
            set => SecChannel.IsIOProcessingOn = value ?? false;
        }

        public CameraBuiltInAnalystSettingsHolder CameraBuiltInAnalystSettingsHolder
        {
            get => new CameraBuiltInAnalystSettingsHolder { Settings = SecChannel.ChannelCameraAnalystSettings };
            set => SecChannel.ChannelCameraAnalystSettings = value.Settings;
        }

        public int GetCountOfChannelsWithTransmitSoundActive() => SecChannel.IsTransmitSoundOn ? 1 : 0;

        public int GetCountOfChannelsWithPtzActive() => SecChannel.IsPTZ ? 1 : 0;

        public int GetCountOfChannelsWithIoActive() => SecChannel.IsIOProcessingOn ? 1 : 0;

        public int GetCountOfChannelsWithSecureConnectionEnabled() => SecChannel.IsSecureConnectionEnabled ? 1 : 0;

        public int GetAllChannelsCount() => 1;

        public int GetCountOfChannelsWithSoundActive() => SecChannel.IsSoundOn ? 1 : 0;
    }
}
