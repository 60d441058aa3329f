/*
 * View model for one camera listed under a chosen analytic. The constructor stores the services it
 * is given, splits one ChannelSettings into analytics, stream and basic-camera settings, and then
 * builds a single analytic item. For one fixed id that item is a sound detector; for any other id
 * it is a plugin item. LinkCommand raises ToCameraGoing with the camera's channel id.
 * OpenAnalyticSettingsCommand opens the item's settings. The item is built last, from fields the
 * constructor assigns first.
 */
namespace Configurator.TabVideoAnalytics
{
    using System;
    using System.Windows.Input;
    using Gardalor;
    using Gardalor.Config;
    using Gardalor.GUI;
    using Gardalor.RealTimeFrameProviding;
    using Configurator.Common;
    using Configurator.TabCameras;
    using Configurator.TabCameras.CommonConfigLogic;
    using Configurator.TabCameras.TabAnalyze;
    using GUISDK;
    using GUISDK.GuiEngine;
    using GUISDK.Helpers;

    internal class CameraVm : BaseViewModel
    {
        /// <summary>
        /// Raised with the camera's channel id when LinkCommand runs. If nothing is subscribed, the
        /// call does nothing.
        /// </summary>
        public event Action<Guid> ToCameraGoing;

        public CameraVm(SecChannel camera, CommonConfig config, IDeviceInfoProvider deviceInfoProvider
            , IPluginSettings pluginSettings, IChannelServerProvider channelServerProvider
            , ICommonConfigReader commonConfigReader, Guid analyticId, ConfiguratorServerInfo configuratorServerInfo
            , IPluginClientToolSet pluginClientToolSet)
        {
            Name = camera.Name;
            _deviceInfoProvider = deviceInfoProvider;
            _pluginSettings = pluginSettings;
            _channelServerProvider = channelServerProvider;
            _commonConfigReader = commonConfigReader;
            _channelId = camera.Id;
            _analyticId = analyticId;
            _configuratorServerInfo = configuratorServerInfo;
            _pluginClientToolSet = pluginClientToolSet;

            // The basic camera settings view model and the analytic item both get their settings
            // parts from this one ChannelSettings instance.
            var channelSettings = new ChannelSettings(camera, config);
            _channelAnalyticsSettings = channelSettings.ChannelAnalyticsSettings;
            _cameraStreamsSettingsEditor = channelSettings.CameraStreamsSettingsEditor;
            _basicCameraSettingsVm = new BasicCameraSettingsVm(false, channelSettings.ChannelConnectionSettings
                , channelSettings.ChannelMotionDetectionSettings, _deviceInfoProvider
                , new ChannelBasicSettings(camera));

            LinkCommand = new RelayCommand(LinkExecuted);
            OpenAnalyticSettingsCommand = new RelayCommand(OpenAnalyticSettings);

            // This must stay after every assignment above, because InitializeAnalyticItems reads
            // those fields. Called earlier, it would see their default values.
            _analyticItem = InitializeAnalyticItems();
        }

        public ICommand LinkCommand { get; }
        public ICommand OpenAnalyticSettingsCommand { get; }

        public string Name
        {
            get => NotifyPropertyGet(() => Name);
            set => NotifyPropertySet(() => Name, value);
        }

        private void LinkExecuted(object obj)
        {
            ToCameraGoing?.Invoke(_channelId);
        }

        private void OpenAnalyticSettings(object obj)
        {
            // Called with a null argument.
            _analyticItem.OpenSettings(null);
        }

        private AnalyticItem InitializeAnalyticItems()
        {
            // For the id held in _loudSoundId, a SoundDetectorAnalyticItem is returned. The plugin
            // version, old-plugin and perspective checks below are skipped for it.
            if (_analyticId == _loudSoundId)
                return
                    new SoundDetectorAnalyticItem(_channelAnalyticsSettings, _cameraStreamsSettingsEditor
                        , _deviceInfoProvider, _rtChannelsProvider, _frameDecodingService, _windowPresenter
                        , _basicCameraSettingsVm, false, null, _userInteractiveService);

            // An analytic counts as an old plugin when its id is not in the new-plugin id list
            // from the application config.
            bool isAnOldPlugin = !AppConfig.ApplicationConfig.GetPluginsInfo().GetNewPluginIds().Contains(_analyticId);
            bool isUnavailableForVideoAnalyticsServer = IsUnavailableForVideoAnalyticsServer(_analyticId);

            IPluginDefinition analyticVersion;
            // The bool result of TryGetValue is ignored. When the id has no entry, analyticVersion
            // is left null and passed to PluginAnalyticItem as null.
            AppConfig.ApplicationConfig.AnalyticVersions.TryGetValue(_analyticId, out analyticVersion);
            bool requiredPerspective = IsRequiredPerspective();
            return
                new PluginAnalyticItem(analyticVersion
                    , _channelAnalyticsSettings, _cameraStreamsSettingsEditor, _pluginSettings
                    , _channelServerProvider, requiredPerspective
                    , isAnOldPlugin, false, _commonConfigReader, _rtChannelsProvider, _frameDecodingService
                    , _basicCameraSettingsVm, _configuratorServerInfo, false, null
                    , isUnavailableForVideoAnalyticsServer, _remoteAnalyticsServerProvider
                    , _userInteractiveService, _pluginClientToolSet);
        }

        private bool IsRequiredPerspective()
        {
            // Returns true only for one fixed analytic id. Guid.Parse runs again on each call.
            return _analyticId == Guid.Parse("65051ABD-6493-4078-A187-628A1E04FCEF");
        }

        private bool IsUnavailableForVideoAnalyticsServer(Guid analyticId)
        {
            var config = _commonConfigReader.GetCommonConfig();

            var vaServerId = config.ChannelsBindings[_channelId].VideoAnalyticsServerId;
            return false;
        }
        /// <summary>
        /// A single fixed id, compared against _analyticId in InitializeAnalyticItems.
        /// </summary>
        private static readonly Guid _loudSoundId = new Guid("07EA4B56-559B-4AB7-B8A7-80EB116BF56D");

        private readonly Guid _channelId;
        private readonly Guid _analyticId;
        private readonly AnalyticItem _analyticItem;
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        private readonly IChannelAnalyticsSettings _channelAnalyticsSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly IPluginSettings _pluginSettings;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IPluginClientToolSet _pluginClientToolSet;

        /// <summary>
        /// These fields carry InjectableField and are assigned nowhere in this class. They are
        /// passed straight on to the analytic item built in the constructor.
        /// </summary>
        [InjectableField]
        private readonly IRtChannelsProvider _rtChannelsProvider;

        [InjectableField]
        private readonly IFrameDecodingService _frameDecodingService;

        [InjectableField]
        private readonly IWindowPresenter _windowPresenter;

        [InjectableField]
        private readonly IRemoteAnalyticsServerProvider _remoteAnalyticsServerProvider;

        [InjectableField]
        private readonly IUserInteractiveService _userInteractiveService;
    }
}
