using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze.PluginLicensing;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>
    /// The program's own loud sound detector in a channel's analytics list: it needs the channel's
    /// sound, and switching it switches the channel's sound detector.
    /// </summary>
    internal class SoundDetectorAnalyticItem : AnalyticItem
    {
        public static readonly Guid LoudSoundId = new Guid("07EA4B56-559B-4AB7-B8A7-80EB116BF56D");

        public SoundDetectorAnalyticItem(IChannelAnalyticsSettings channelAnalyticsSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IDeviceInfoProvider deviceInfoProvider, IRtChannelsProvider rtChannelsProvider, IFrameDecodingService frameDecodingService,
            IWindowPresenter windowPresenter, BasicCameraSettingsVm basicCameraSettingsVm, bool isSoundDisabledOnPlatform,
            TrialButtonVm trialButtonVm, IUserInteractiveService userInteractiveService)
            : base(new SoundDetectorDefinition(), channelAnalyticsSettings, cameraStreamsSettingsEditor, basicCameraSettingsVm,
                false, false, true, isSoundDisabledOnPlatform, trialButtonVm, false)
        {
            Name = PluginDefinition.Name;
            PluginId = LoudSoundId.ToString().ToUpperInvariant();
            if (IsEnabled && channelAnalyticsSettings.IsSoundDetectorActive)
            {
                SetActive(true);
            }
        }

        protected override void OnActivated()
        {
            ChannelAnalyticsSettings.IsSoundDetectorActive = true;
        }

        protected override void OnDeactivated()
        {
            ChannelAnalyticsSettings.IsSoundDetectorActive = false;
        }

        /// <summary>The loud sound detector is built into the program, not a plug-in class.</summary>
        private class SoundDetectorDefinition : IPluginDefinition
        {
            public Guid Id => LoudSoundId;

            public string Description => Name;

            public string Name => Localization.Strings.Configurator.ChannelTab.SoundDetector;

            public Type AnalystType => null;

            public Type Metadata => null;

            public Type UserControlType => null;

            public bool IsSettingsRequired => false;

            public bool AreSettingsEnabled => false;
        }
    }
}
