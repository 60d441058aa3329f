/*
 * Builds the view models for the configurator's editor tabs from one shared set of services. The
 * constructor stores what the Create methods need and builds four sub-factories from the same
 * arguments. Each Create call returns a new view model. Some are built through constructor
 * arguments and others through a parameterless constructor followed by Initialize. Several read
 * the current user's group to decide whether cameras may be modified.
 */
using System;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Mail;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabApplying;
using Configurator.TabAutomation;
using Configurator.TabCameras;
using Configurator.TabPermissions;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPlans;
using Configurator.TabProfiles;
using Configurator.TabServers;
using Configurator.TabVideoAnalytics;
using Configurator.TrialLicensing;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.MainMenu
{
	internal class ViewModelsFactory : IViewModelsFactory
	{
		/// <summary>
		/// Only the services that the Create methods use are kept in fields. Arguments needed only
		/// by the sub-factories, such as allDevicesInfo or authenticationService, are passed on in
		/// the constructor and not stored.
		/// </summary>
		private readonly IChannelServerProvider _channelServerProvider;
		private readonly IChannelsTestingStatusStorage _channelsTestingStatusStorage;
		private readonly IBotServiceClient _botServiceClient;
		private readonly IBotUsersStorage _botUsersStorage;
		private readonly IWaitDialog _waitDialog;
		private readonly IRtChannelsProvider _rtChannelsProvider;
		private readonly IChannelsConfigReader _channelsConfigReader;
		private readonly IDecodedVideoProviderCreator _decodedVideoProviderCreator;
	
		private readonly global::Configurator.TabCameras.TabAnalyze.IPluginSettings _pluginSettings;
		private readonly IWindowPresenter _windowPresenter;
		private readonly IUserInteractiveService _userInteractiveService;
		private readonly IPluginClientToolSet _pluginClientToolSet;
		private readonly IActionSettingsControlFactory _actionSettingsControlFactory;
		private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
		private readonly IConfiguratorSwitch _configuratorSwitch;

		private readonly IAdvancedConfigProvider _advancedConfigProvider;

		/// <summary>
		/// The same config reference is handed to every sub-factory and to most created view
		/// models.
		/// </summary>
		private readonly CommonConfig _commonConfig;

		/// <summary>
		/// Read only by CreateApplyingConfigVm.
		/// </summary>
		private readonly CommonConfigCopyHolder _commonConfigCopyHolder;

		private readonly Gardalor.Config.User _currentUser;

		private readonly global::Configurator.Common.ApplicationInfoProvider _applicationInfoProvider;

		private readonly ConfiguratorServerInfo _configuratorServerInfo;

		/// <summary>
		/// Forwarded to the servers and cameras sub-factories and to the applying and channels
		/// editors.
		/// </summary>
		private readonly bool _isFakeConnect;

		/// <summary>
		/// The arguments are stored first, then the shared dialog presenter is built, then the four
		/// sub-factories, because the presenter is an argument to two of them.
		/// </summary>
		public ViewModelsFactory(
			CommonConfig commonConfig,
			IChannelsTestingStatusStorage channelsTestingStatusStorage,
			IAllDevicesInfo allDevicesInfo,
			IServerForChannelResolver serverForChannelResolver,
			TabCameras.TabAnalyze.IAnalystMapProvider analystMapProvider,
			ICommonConfigReader commonConfigReader,
			TabCameras.TabAnalyze.IPluginSettings pluginSettings,
			IChannelServerProvider channelServerProvider,
			IWindowPresenter windowPresenter,
			bool isFakeConnect,
			IRtChannelsProvider rtChannelsProvider,
			IFrameDecodingService frameDecodingService,
			DisabledFeaturesInfo disabledFeaturesInfo,
			IUserInteractiveService userInteractiveService,
			ConfiguratorServerInfo configuratorServerInfo,
			IChannelsConfigReader channelsConfigReader,
			IBotServiceClient botServiceClient,
			IBotUsersStorage botUsersStorage,
			IConfiguratorSwitch configuratorSwitch,
			AuthHistoryController authHistoryController,
			IAuthenticationService authenticationService,
			Guid storageId,
			IDecodedVideoProviderCreator decodedVideoProviderCreator,
			IPluginClientToolSet pluginClientToolSet,
			IActionSettingsControlFactory actionSettingsControlFactory,
			User currentUser,
			IAdvancedConfigProvider advancedConfigProvider,
			CommonConfigCopyHolder commonConfigCopyHolder,
			ApplicationInfoProvider applicationInfoProvider,
			IWaitDialog waitDialog,
			IPlateRecognitionTrialLicenseStorage plateRecognitionTrialLicenseStorage,
			ICloudUrlHolder cloudUrlHolder, ICloudServiceClient cloudServiceClient, IExternalSystemStorage externalSystemStorage)
		{
			_channelsTestingStatusStorage = channelsTestingStatusStorage;
			_channelServerProvider = channelServerProvider;
			_botServiceClient = botServiceClient;
			_botUsersStorage = botUsersStorage;
			_waitDialog = waitDialog;
			_rtChannelsProvider = rtChannelsProvider;
			_channelsConfigReader = channelsConfigReader;
			_decodedVideoProviderCreator = decodedVideoProviderCreator;
			_commonConfig = commonConfig;
	
			_pluginSettings = pluginSettings;
			_windowPresenter = windowPresenter;
			_pluginClientToolSet = pluginClientToolSet;
			_actionSettingsControlFactory = actionSettingsControlFactory;
			_isFakeConnect = isFakeConnect;
			_disabledFeaturesInfo = disabledFeaturesInfo;
			_userInteractiveService = userInteractiveService;
			_configuratorServerInfo = configuratorServerInfo;
			_configuratorSwitch = configuratorSwitch;
			_currentUser = currentUser;
			_advancedConfigProvider = advancedConfigProvider;
			_commonConfigCopyHolder = commonConfigCopyHolder;
			_applicationInfoProvider = applicationInfoProvider;

			// One presenter instance is shared by the servers and cameras sub-factories.
			var platformDisabledFeaturesDialogPresenter = new PlatformDisabledFeaturesDialogPresenter(
				_channelsConfigReader,
				_windowPresenter
			);

			// ReSharper disable once ArrangeThisQualifier
			this.ServersViewModelsFactory = new ServersViewModelsFactory(
				commonConfig,
				channelServerProvider, windowPresenter, isFakeConnect, _disabledFeaturesInfo,
				userInteractiveService, configuratorServerInfo, configuratorSwitch, authHistoryController,
				authenticationService, storageId, advancedConfigProvider, waitDialog, currentUser,
				platformDisabledFeaturesDialogPresenter, cloudUrlHolder, cloudServiceClient, externalSystemStorage);

			// ReSharper disable once ArrangeThisQualifier
			this.PermissionsViewModelsFactory = new PermissionsViewModelsFactory(
				commonConfig, analystMapProvider, windowPresenter, _disabledFeaturesInfo, userInteractiveService,
				botServiceClient, botUsersStorage, waitDialog);

			// ReSharper disable once ArrangeThisQualifier
			this.CamerasViewModelsFactory = new CamerasViewModelsFactory(
				commonConfig, channelsTestingStatusStorage, allDevicesInfo, serverForChannelResolver, analystMapProvider,
				pluginSettings, channelServerProvider, windowPresenter, isFakeConnect, rtChannelsProvider,
				frameDecodingService, _disabledFeaturesInfo, userInteractiveService, configuratorServerInfo,
				channelsConfigReader, platformDisabledFeaturesDialogPresenter, plateRecognitionTrialLicenseStorage,
				_pluginClientToolSet);

			// ReSharper disable once ArrangeThisQualifier
			this.CamerasInAnalyticsViewModelsFactory = new CamerasInAnalyticsViewModelsFactory(commonConfig,
				commonConfigReader, pluginSettings, channelServerProvider, configuratorServerInfo,
				_pluginClientToolSet);
		}

		/// <summary>
		/// These get-only properties are set once in the constructor. Create methods pass them on:
		/// cameras to the channels editor, cameras-in-analytics to video analytics, permissions to
		/// the permissions editor, and servers to the servers editor.
		/// </summary>
		public IServersViewModelsFactory ServersViewModelsFactory { get; }

		public IPermissionsViewModelsFactory PermissionsViewModelsFactory { get; }

		public ICamerasViewModelsFactory CamerasViewModelsFactory { get; }

		public ICamerasInAnalyticsViewModelsFactory CamerasInAnalyticsViewModelsFactory { get; }

		/// <summary>
		/// Passes the copy holder rather than the live config, along with the current user's group.
		/// </summary>
		public ApplyingConfigVm CreateApplyingConfigVm()
		{
			return new ApplyingConfigVm(
				_commonConfigCopyHolder, _currentUser.Group, _disabledFeaturesInfo, _configuratorServerInfo,
				_userInteractiveService,
				_configuratorSwitch, _applicationInfoProvider, _advancedConfigProvider, _isFakeConnect);
		}

		public AutomationVm CreateAutomationVm(Action finishLoading, DeviceInfoProvider deviceInfoProvider)
		{
			// The permission is read once here as a bool, so a later change to the group does not
			// reach the view model created now.
			bool canModifyCameras = _currentUser.Group.CanModifyCameras;
			return new AutomationVm(
				_commonConfig, _actionSettingsControlFactory, deviceInfoProvider, _windowPresenter, _pluginSettings,
				_userInteractiveService,
				_pluginClientToolSet, finishLoading,
				canModifyCameras);
		}

		public VideoAnalyticsVm CreateVideoAnalyticsVm(Action finishLoading, DeviceInfoProvider deviceInfoProvider)
		{
			bool canModifyCameras = _currentUser.Group.CanModifyCameras;
			return new VideoAnalyticsVm(
				_commonConfig, canModifyCameras, finishLoading, _userInteractiveService,
				CamerasInAnalyticsViewModelsFactory,
				deviceInfoProvider, _pluginClientToolSet);
		}

		public ProfileGridToursEditorVm CreateProfileGridToursEditorVm(Action finishLoading)
		{
			return new ProfileGridToursEditorVm(
				new ProfilesProvider(_commonConfig), finishLoading, _userInteractiveService, _windowPresenter,
				_disabledFeaturesInfo);
		}

		public PlansEditorVm CreatePlansEditorVm(Action finishLoading)
		{
			// Construction is split into two steps, and the view model is returned only after
			// Initialize, so callers receive it ready to use.
			var plansEditorVm = new PlansEditorVm();
			plansEditorVm.Initialize(
				_configuratorServerInfo, _commonConfig, _decodedVideoProviderCreator, _channelsConfigReader,
				_rtChannelsProvider, _pluginClientToolSet, finishLoading);
			return plansEditorVm;
		}

		public TabGis.GisEditorVm CreateGisEditorVm(Action finishLoading)
		{
			return new TabGis.GisEditorVm(finishLoading, _commonConfig, _rtChannelsProvider);
		}

		/// <summary>
		/// The caller supplies both loading callbacks and the parent editor view model, which go
		/// into Initialize alongside the stored services.
		/// </summary>
		public ChannelsConfigEditorVm CreateChannelsConfigEditorVm(DeviceInfoProvider deviceInfoProvider,
			CommonConfigEditorVm commonConfigEditorVm, Action finishLoading, Action startLoading)
		{
			var editorVm = new ChannelsConfigEditorVm();

			editorVm.Initialize(deviceInfoProvider, _disabledFeaturesInfo, _configuratorServerInfo, _commonConfig,
				commonConfigEditorVm, _channelsTestingStatusStorage, _isFakeConnect,
				finishLoading, _channelServerProvider, CamerasViewModelsFactory, startLoading);

			return editorVm;
		}

		public PermissionsEditorVm CreatePermissionsEditorVm(Action finishLoading)
		{
			// Validators are created fresh on each call. The same email validator instance is
			// given both to the bot users emails validator and to the monitoring view model.
			var emailValidator = new EmailValidator();
			var passwordValidator = new PasswordValidator();
			var emailsValidator = new BotUsersEmailsValidator(_botUsersStorage, emailValidator);

			// One error handler instance serves both the bot monitoring view model and the
			// permissions editor.
			var errorResponseHandler = new ErrorResponseHandler(_userInteractiveService);

			var botServiceMonitoring = new BotServiceMonitoringVm(
				_botServiceClient, _userInteractiveService, _commonConfig, emailValidator, emailsValidator,
				passwordValidator, _botUsersStorage, _windowPresenter, _waitDialog, errorResponseHandler);
			return new PermissionsEditorVm(
				_commonConfig, _disabledFeaturesInfo, botServiceMonitoring, finishLoading, _waitDialog,
				errorResponseHandler, PermissionsViewModelsFactory);
		}

		public ServersConfigEditorVm CreateServersConfigEditorVm(Action finishLoading)
		{
			// The servers editor gets its child view models through the servers sub-factory built
			// in the constructor.
			var serversConfigEditorVm = new ServersConfigEditorVm();
			serversConfigEditorVm.Initialize(ServersViewModelsFactory, finishLoading);

			return serversConfigEditorVm;
		}
	}
}
