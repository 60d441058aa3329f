using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config.ConfigProviding;
using Gardalor.GUI.Sound;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Sound of the connection page: sound from the camera, sound to the camera (and its test), for
    /// models that have them.
    /// </summary>
    internal class SoundSettingsVm : BaseViewModel, IDisposable
    {
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;

        public SoundSettingsVm(IDeviceInfoProvider deviceInfoProvider, ICameraFeaturesSettings cameraFeaturesSettings,
            IFrameDecodingService frameDecodingService, IServerForChannelResolver serverForChannelResolver,
            IRtChannelsProvider rtChannelsProvider, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            CameraFeatureSettings = cameraFeaturesSettings;
            FrameDecodingService = frameDecodingService;
            ServerForChannelResolver = serverForChannelResolver;
            RtChannelsProvider = rtChannelsProvider;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            IsSoundSupported = deviceInfoProvider.SoundIsSupported(basicCameraSettingsVm.DevTypeId);
            IsTransmitSoundSupported = deviceInfoProvider.OutputSoundIsSupported(basicCameraSettingsVm.DevTypeId);
            SoundDeviceDescriptions = SoundDeviceDescription.GetCaptureDevices();
        }

        public event Action TestableSettingsChanged;

        public event Action TreeSettingsChanged;

        /// <summary>Raised with true to start sending sound to the camera for a test, false to stop.</summary>
        public event Action<bool> TestTransmitSoundActivated;

        public ICameraFeaturesSettings CameraFeatureSettings { get; }

        public IFrameDecodingService FrameDecodingService { get; }

        public IServerForChannelResolver ServerForChannelResolver { get; }

        public IRtChannelsProvider RtChannelsProvider { get; }

        /// <summary>The machine's sound capture devices the test may send from.</summary>
        public IEnumerable<SoundDeviceDescription> SoundDeviceDescriptions { get; }

        public bool IsSoundSupported { get; }

        public bool IsTransmitSoundSupported { get; }

        public bool? IsSoundActive
        {
            get => CameraFeatureSettings.IsSoundActive;
            set
            {
                CameraFeatureSettings.IsSoundActive = value;
                OnPropertyChanged(nameof(IsSoundActive));
                TreeSettingsChanged?.Invoke();
                TestableSettingsChanged?.Invoke();
            }
        }

        public bool? IsTransmitSoundActive
        {
            get => CameraFeatureSettings.IsTransmitSoundActive;
            set
            {
                CameraFeatureSettings.IsTransmitSoundActive = value;
                OnPropertyChanged(nameof(IsTransmitSoundActive));
                TreeSettingsChanged?.Invoke();
            }
        }

        private bool _isTestTransmitSoundActive;

        public bool IsTestTransmitSoundActive
        {
            get => _isTestTransmitSoundActive;
            set
            {
                _isTestTransmitSoundActive = value;
                OnPropertyChanged(nameof(IsTestTransmitSoundActive));
                TestTransmitSoundActivated?.Invoke(value);
            }
        }

        /// <summary>Stops a running sound test.</summary>
        public void Dispose()
        {
            if (_isTestTransmitSoundActive)
                IsTestTransmitSoundActive = false;
        }
    }
}
