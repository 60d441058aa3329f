/*
 * Builds the view models for the camera settings tabs and the security-object editors. The
 * constructor stores services shared by the whole configurator, and each Create method combines a
 * subset of them with the per-channel pieces the caller passes in, such as IChannelSettings,
 * BasicCameraSettingsVm and the device-info and access-right providers. Several methods pass this
 * factory itself into the view model they build, so that view model can request further view
 * models wired to the same services. The fields are set once and never change, and the
 * network-port helpers are created fresh on each call rather than shared.
 */
using System;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCamerasForSecObject;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabCameras.TabArchive;
using Configurator.TabCameras.TabCameraBuiltInAnalysts;
using Configurator.TabCameras.TabConnection;
using Configurator.TabCameras.TabMotionDetection;
using Configurator.TabCameras.TestConnection;
using Configurator.TabPermissions;
using Configurator.TrialLicensing;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras
{
    internal class CamerasViewModelsFactory : ICamerasViewModelsFactory
    {
        private readonly CommonConfig _commonConfig;
        private readonly IChannelsTestingStatusStorage _channelsTestingStatusStorage;
        private readonly IAllDevicesInfo _allDevicesInfo;
        private readonly IServerForChannelResolver _serverForChannelResolver;
        private readonly IAnalystMapProvider _analystMapProvider;
        private readonly IPluginSettings _pluginSettings;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly IWindowPresenter _windowPresenter;
        /// <summary>
        /// Forwarded unchanged to ChannelSettingsEditorVm; the factory itself never branches on it.
        /// </summary>
        private readonly bool _isFakeConnect;
        private readonly IRtChannelsProvider _rtChannelsProvider;
        private readonly IFrameDecodingService _frameDecodingService;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IPlatformDisabledFeaturesDialogPresenter _disabledFeaturesDialogPresenter;
        private readonly IPlateRecognitionTrialLicenseStorage _plateRecognitionTrialLicenseStorage;
        private readonly IPluginClientToolSet _pluginClientToolSet;

        /// <summary>
        /// Only stores each dependency as given; nothing is checked or used here, so a null
        /// argument surfaces only when a Create method passes it into a view model.
        /// </summary>
        public CamerasViewModelsFactory(CommonConfig commonConfig,
            IChannelsTestingStatusStorage channelsTestingStatusStorage,
            IAllDevicesInfo allDevicesInfo, IServerForChannelResolver serverForChannelResolver,
            IAnalystMapProvider analystMapProvider, IPluginSettings pluginSettings, 
            IChannelServerProvider channelServerProvider, IWindowPresenter windowPresenter, bool isFakeConnect, 
            IRtChannelsProvider rtChannelsProvider, IFrameDecodingService frameDecodingService,
            DisabledFeaturesInfo disabledFeaturesInfo, IUserInteractiveService userInteractiveService,
            ConfiguratorServerInfo configuratorServerInfo, 
            IChannelsConfigReader channelsConfigReader, 
            IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter,
            IPlateRecognitionTrialLicenseStorage plateRecognitionTrialLicenseStorage,
            IPluginClientToolSet pluginClientToolSet)
        {
            _commonConfig = commonConfig;
            _channelsTestingStatusStorage = channelsTestingStatusStorage;
            _allDevicesInfo = allDevicesInfo;
            _serverForChannelResolver = serverForChannelResolver;
            _analystMapProvider = analystMapProvider;
            _pluginSettings = pluginSettings;
            _channelServerProvider = channelServerProvider;
            _windowPresenter = windowPresenter;
            _isFakeConnect = isFakeConnect;
            _rtChannelsProvider = rtChannelsProvider;
            _frameDecodingService = frameDecodingService;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _userInteractiveService = userInteractiveService;
            _configuratorServerInfo = configuratorServerInfo;
            _channelsConfigReader = channelsConfigReader;
            _disabledFeaturesDialogPresenter = disabledFeaturesDialogPresenter;
            _plateRecognitionTrialLicenseStorage = plateRecognitionTrialLicenseStorage;
            _pluginClientToolSet = pluginClientToolSet;
        }

        /// <summary>
        /// A permissions editor is built for a channel without an identity: Guid.Empty and
        /// string.Empty are passed in those positions, and applyChangesImmidiate is forwarded as
        /// is.
        /// </summary>
        public GroupsPermissionsToOneChannelEditorVm CreateGroupsPermissionsToOneChannelEditorVm(bool applyChangesImmidiate, BasicCameraSettingsVm basicCameraSettingsVm, IPermissionsToOneChannelSettings permissionsToOneChannelSettings)
        {
            return new GroupsPermissionsToOneChannelEditorVm(Guid.Empty, _disabledFeaturesInfo, permissionsToOneChannelSettings, 
                applyChangesImmidiate, string.Empty, basicCameraSettingsVm);
        }

        /// <summary>
        /// Unpacks the connection settings and the stream settings editor from channelSettings,
        /// which must therefore be non-null. It pairs them with new port-description and
        /// port-checker instances and with the shared testing-status storage and config reader.
        /// </summary>
        public ChannelConnectionTestingVm CreateChannelConnectionTestingVm(IChannelSettings channelSettings,
            ChannelTestValidator testingValidator, BasicCameraSettingsVm basicCameraSettingsVm, IDeviceInfoProvider deviceInfoProvider)
        {
            return new ChannelConnectionTestingVm(new NetworkPortsDescriptionsProvider(), new NetworkPortAvailabilityCheckerFactory(),
                channelSettings.ChannelConnectionSettings, channelSettings.CameraStreamsSettingsEditor, deviceInfoProvider, testingValidator, _channelsConfigReader,
                _channelsTestingStatusStorage, _windowPresenter, basicCameraSettingsVm);
        }

        /// <summary>
        /// The motion detection editor gets the channel's motion detection settings together with
        /// its stream settings editor, plus the frame decoding service and the access-right
        /// provider supplied by the caller.
        /// </summary>
        public MotionDetectionSettingsVm CreateMotionDetectionSettingsVm(IChannelSettings channelSettings, BasicCameraSettingsVm basicCameraSettingsVm, IDeviceInfoProvider deviceInfoProvider, IAccessRightProvider accessRightProvider)
        {
            return new MotionDetectionSettingsVm(deviceInfoProvider, channelSettings.ChannelMotionDetectionSettings, 
                channelSettings.CameraStreamsSettingsEditor, _channelsConfigReader, _windowPresenter, basicCameraSettingsVm, 
                _frameDecodingService, accessRightProvider);
        }

        /// <summary>
        /// The archive editor receives the archive settings and the stream settings editor from
        /// channelSettings. Of the shared services it also gets the disabled-features info, the
        /// user interaction service and the channel server provider.
        /// </summary>
        public ArchiveSettingsEditorVm CreateArchiveSettingsEditorVm(IChannelSettings channelSettings, BasicCameraSettingsVm basicCameraSettingsVm, IDeviceInfoProvider deviceInfoProvider)
        {
            return new ArchiveSettingsEditorVm(channelSettings.ChannelArchiveSettings, channelSettings.CameraStreamsSettingsEditor, deviceInfoProvider, _disabledFeaturesInfo, 
                basicCameraSettingsVm, _windowPresenter, _userInteractiveService, _channelServerProvider);
        }

        /// <summary>
        /// Passes this factory in, so the connection view model can create its own sub-view-models
        /// with the same shared services. Connection, time zone, server binding and stream editor
        /// settings all come from the same channelSettings instance.
        /// </summary>
        public ConnectionSettingsVm CreateConnectionSettingsVm(IChannelSettings channelSettings,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IDeviceInfoProvider deviceInfoProvider, IAccessRightProvider accessRightProvider)
        {
            return new ConnectionSettingsVm(deviceInfoProvider, channelSettings.ChannelConnectionSettings, 
                channelSettings.ChannelTimeZoneSettings, channelSettings.ChannelToServersBinding, basicCameraSettingsVm,
                this, accessRightProvider, channelSettings.CameraStreamsSettingsEditor);
        }

        /// <summary>
        /// The analytics editor needs the widest set of inputs: the common config, the channel's
        /// analytics and stream settings, the server binding, plugin and analyst-map services, the
        /// server info and the plate-recognition trial license storage.
        /// </summary>
        public ChannelAnalyzeSettingsVm CreateChannelAnalyzeSettingsVm(IChannelSettings channelSettings,
            BasicCameraSettingsVm basicCameraSettingsVm, IDeviceInfoProvider deviceInfoProvider)
        {
            return new ChannelAnalyzeSettingsVm(_commonConfig, channelSettings.ChannelAnalyticsSettings, 
                channelSettings.CameraStreamsSettingsEditor,
                deviceInfoProvider, _channelsConfigReader,
                _pluginSettings, _channelServerProvider, _analystMapProvider, basicCameraSettingsVm, _configuratorServerInfo,
                channelSettings.ChannelToServersBinding, _plateRecognitionTrialLicenseStorage, _disabledFeaturesInfo, 
                _pluginClientToolSet);
        }

        #region For Object Settings

        /// <summary>
        /// Works at the level of a SecObject rather than one channel. This factory is passed in so
        /// the object view can build channel view models itself.
        /// </summary>
        public ObjectInfoVm CreateObjectInfoVm(SecObject secObj, IDeviceInfoProvider channelDeviceInfoProvider, IAccessRightProvider accessProvider)
        {
            return new ObjectInfoVm(_commonConfig, secObj, channelDeviceInfoProvider, _analystMapProvider,
                accessProvider, _windowPresenter, this);
        }

        /// <summary>
        /// Like CreateObjectInfoVm, this takes a SecObject. The title text is passed through
        /// unchanged, and the factory and channel server provider go along so the group editor can
        /// open per-channel editors.
        /// </summary>
        public ChannelsGroupEditorVm CreateChannelsGroupEditorVm(SecObject secObj, IAccessRightProvider accessProvider, IDeviceInfoProvider deviceInfoProvider, string title)
        {
            return new ChannelsGroupEditorVm(_commonConfig, secObj, accessProvider, deviceInfoProvider, title, _channelsTestingStatusStorage, this,
                _channelServerProvider, _disabledFeaturesDialogPresenter);
        }

        #endregion

        /// <summary>
        /// channelsCountInfoText defaults to null when omitted and is forwarded unchanged. The
        /// editor also receives this factory, which lets it build the per-tab view models defined
        /// here.
        /// </summary>
        public ChannelSettingsEditorVm CreateChannelSettingsEditorVm(BasicCameraSettingsVm basicCameraSettingsVm, IChannelSettings channelSettings, 
            IPermissionsToOneChannelSettings permissionsToOneChannelSettings, IDeviceInfoProvider deviceInfoProvider, 
            IAccessRightProvider accessRightProvider, string channelsCountInfoText = null)
        {
            return new ChannelSettingsEditorVm(_commonConfig, _configuratorServerInfo, _isFakeConnect,
                basicCameraSettingsVm,
                channelSettings, this, permissionsToOneChannelSettings, deviceInfoProvider, _disabledFeaturesInfo, accessRightProvider,
                channelsCountInfoText);
        }

        /// <summary>
        /// Unlike the tab methods above, this method and the three after it take only
        /// IChannelConnectionSettings and read its CameraFeaturesSettings. A caller holding just
        /// the connection settings can therefore build them without a full IChannelSettings.
        /// </summary>
        public WasherSettingsVm CreateWasherSettingsVm(IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            return new WasherSettingsVm(deviceInfoProvider, channelConnectionSettings.CameraFeaturesSettings, _windowPresenter, basicCameraSettingsVm);
        }

        /// <summary>
        /// Besides CameraFeaturesSettings, the IO editor gets the whole connection settings object
        /// and the real-time channels provider.
        /// </summary>
        public IoSettingsVm CreateIoSettingsVm(IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            return new IoSettingsVm(deviceInfoProvider, channelConnectionSettings.CameraFeaturesSettings, _rtChannelsProvider, _windowPresenter, 
                channelConnectionSettings, basicCameraSettingsVm);
        }

        /// <summary>
        /// The PTZ editor gets the frame decoding service in addition to the camera feature
        /// settings; here the window presenter is the last argument rather than the third.
        /// </summary>
        public PtzSettingsVm CreatePtzSettingsVm(IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            return new PtzSettingsVm(deviceInfoProvider, channelConnectionSettings.CameraFeaturesSettings, _frameDecodingService,
                 basicCameraSettingsVm, _windowPresenter);
        }

        /// <summary>
        /// The sound editor combines frame decoding, the server-for-channel resolver and the
        /// real-time channels provider with both the feature settings and the full connection
        /// settings.
        /// </summary>
        public SoundSettingsVm CreateSoundSettingsVm(IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            return new SoundSettingsVm(deviceInfoProvider, channelConnectionSettings.CameraFeaturesSettings, 
                _frameDecodingService, _serverForChannelResolver, _rtChannelsProvider, channelConnectionSettings, basicCameraSettingsVm);
        }

        /// <summary>
        /// The caller supplies the server binding, connection, time zone and stream editor
        /// separately instead of one IChannelSettings, so these pieces may come from different
        /// sources. New port checker and description providers are created per call, as in
        /// CreateChannelConnectionTestingVm.
        /// </summary>
        public MainChannelSettingsVm CreateMainChannelSettingsVm(IChannelToServersBinding channelToServersBinding,
            IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings, IChannelTimeZoneSettings channelTimeZoneSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor, BasicCameraSettingsVm basicCameraSettingsVm, IAccessRightProvider accessRightProvider)
        {
            return new MainChannelSettingsVm(deviceInfoProvider, channelConnectionSettings, channelTimeZoneSettings, cameraStreamsSettingsEditor, new NetworkPortAvailabilityCheckerFactory(), new NetworkPortsDescriptionsProvider(),
                channelToServersBinding, _allDevicesInfo, _channelServerProvider, _windowPresenter, basicCameraSettingsVm, _userInteractiveService,
                _disabledFeaturesDialogPresenter, accessRightProvider);
        }

        /// <summary>
        /// Here the whole channelSettings object is passed on, instead of pieces unpacked from it,
        /// together with the server-for-channel resolver.
        /// </summary>
        public CameraBuiltInAnalystsSettingsVm CreateCameraBuiltInAnalystsSettingsVm(IDeviceInfoProvider deviceInfoProvider, BasicCameraSettingsVm basicCameraSettingsVm, IChannelSettings channelSettings)
        {
            return new CameraBuiltInAnalystsSettingsVm(deviceInfoProvider, basicCameraSettingsVm, _serverForChannelResolver,
                channelSettings);
        }
    }
}
