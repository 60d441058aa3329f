/*
 * Builds the analytics tab of one camera channel: a sound detector item and one item per plugin
 * definition, sorted by priority, each told whether it is active, disabled or unavailable. It also
 * toggles and edits perspective settings. The constructor copies its dependencies and hooks the
 * rotation-mode validator. It then fills AnalyticItems, except when the special recorder license
 * is on; in that case it switches the sound detector off and clears the attached analysts instead.
 * Rebuilding clears the list and creates every item again. TreeSettingsChanged from each item is
 * forwarded through this model's own TreeSettingsChanged event.
 */
using PlatformInfo = Gardalor.PlatformDependent.PlatformInfo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.SettingsValidator.Analytics;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze.Perspective;
using Configurator.TabCameras.TabAnalyze.PluginLicensing;
using Configurator.TrialLicensing;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;
using Localization.Strings.Configurator;
using Gardalor.PlatformDependent;

namespace Configurator.TabCameras.TabAnalyze
{
	internal class ChannelAnalyzeSettingsVm : BaseViewModel
	{
		private readonly IChannelServerProvider _channelServerProvider;
		private readonly IPluginSettings _pluginSettings;
		private readonly IDeviceInfoProvider _deviceInfoProvider;
		private readonly IAnalystMapProvider _analystMapProvider;
		private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
		private readonly ConfiguratorServerInfo _configuratorServerInfo;
		private readonly IChannelToServersBinding _channelToServersBinding;
		private readonly CommonConfig _commonConfig;
		private readonly IPlateRecognitionTrialLicenseStorage _plateRecognitionTrialLicenseStorage;
		private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;
		private readonly IPluginClientToolSet _pluginClientToolSet;
		/// <summary>
		/// Checks the camera streams editor given to the constructor; its status is copied into
		/// RotationModeValidationResult.
		/// </summary>
		private readonly RotationModeWithAnalyticsValidator _analyticsValidator = new RotationModeWithAnalyticsValidator();

		public ChannelAnalyzeSettingsVm(
			CommonConfig commonConfig,
			IChannelAnalyticsSettings channelAnalyticsSettings,
			ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
			IDeviceInfoProvider deviceInfoProvider,
			IChannelsConfigReader channelsConfigReader,
			IPluginSettings pluginSettings,
			IChannelServerProvider channelServerProvider,
			IAnalystMapProvider analystMapProvider,
			BasicCameraSettingsVm basicCameraSettingsVm,
			ConfiguratorServerInfo configuratorServerInfo,
			IChannelToServersBinding channelToServersBinding,
			IPlateRecognitionTrialLicenseStorage plateRecognitionTrialLicenseStorage,
			IDisabledFeaturesInfo disabledFeaturesInfo,
			IPluginClientToolSet pluginClientToolSet)
		{
			_commonConfig = commonConfig;
			_deviceInfoProvider = deviceInfoProvider;
			_pluginSettings = pluginSettings;
			_channelServerProvider = channelServerProvider;
			_analystMapProvider = analystMapProvider;
			_basicCameraSettingsVm = basicCameraSettingsVm;
			_configuratorServerInfo = configuratorServerInfo;
			_channelToServersBinding = channelToServersBinding;
			_plateRecognitionTrialLicenseStorage = plateRecognitionTrialLicenseStorage;
			_disabledFeaturesInfo = disabledFeaturesInfo;
			_pluginClientToolSet = pluginClientToolSet;

			ChannelsConfigReader = channelsConfigReader;
			ChannelAnalyticsSettings = channelAnalyticsSettings;
			CameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
			AnalyticItems = new ObservableCollection<AnalyticItem>();

			// Subscribing before UpdateValidationObject lets any status raised by that call reach
			// RotationModeValidationResult.
			_analyticsValidator.ValidationStatusChanged += OnValidationStatusChanged;
			_analyticsValidator.UpdateValidationObject(cameraStreamsSettingsEditor);
			ChangePerspectiveSettingsCommand = new RelayCommand(ChangePerspectiveSettings);

			bool isSpecialRecorderLicenseActive = _basicCameraSettingsVm.IsSpecialRecorderLicenseActive;

			// This assignment goes through the property setter. That setter writes the value back
			// to the settings and drops PerspectiveSettings when the value is false. It also
			// builds the item list once, before the license check below.
			IsPerspectiveActive = ChannelAnalyticsSettings.IsPerspectiveActive;
			// Perspective editing is not offered for a 3D camera or under the special recorder
			// license.
			IsPerspectiveEnabled = !_basicCameraSettingsVm.IsPersee && !isSpecialRecorderLicenseActive;

			// True when either the general server or the video analytics server runs Linux.
			IsCameraAttachedToLinuxServer = channelToServersBinding.GeneralServerOperatingSystem == PlatformInfo.PlatformOperatingSystem.Linux ||
				channelToServersBinding.VideoAnalyticsServerOperatingSystem == PlatformInfo.PlatformOperatingSystem.Linux;
			Is3DCamera = _basicCameraSettingsVm.IsPersee;

			if (isSpecialRecorderLicenseActive)
			{
				// Under the special recorder license, the sound detector is turned off and no
				// plugin stays attached.
				channelAnalyticsSettings.IsSoundDetectorActive = false;
				channelAnalyticsSettings.AttachedAnalystsForEditing.Clear();
			}
			else
			{
				ReInitFullAnalyticsList();
			}
		}

		public bool IsCameraAttachedToLinuxServer
		{
			get => NotifyPropertyGet(() => IsCameraAttachedToLinuxServer);
			private set => NotifyPropertySet(() => IsCameraAttachedToLinuxServer, value);
		}

		public bool Is3DCamera
		{
			get => NotifyPropertyGet(() => Is3DCamera);
			private set => NotifyPropertySet(() => Is3DCamera, value);
		}

		public ValidationResult RotationModeValidationResult
		{
			get => NotifyPropertyGet(() => RotationModeValidationResult);
			private set => NotifyPropertySet(() => RotationModeValidationResult, value);
		}

		public event Action TreeSettingsChanged;

		public ObservableCollection<AnalyticItem> AnalyticItems
		{
			get => NotifyPropertyGet(() => AnalyticItems);
			private set => NotifyPropertySet(() => AnalyticItems, value);
		}

		public bool IsPerspectiveEnabled { get; }

		public ICommand ChangePerspectiveSettingsCommand { get; }

		public bool IsPerspectiveActive
		{
			get => NotifyPropertyGet(() => IsPerspectiveActive);
			set
			{
				// Turning perspective off discards PerspectiveSettings, so the next
				// ChangePerspectiveSettings call starts again from its defaults.
				NotifyPropertySet(() => IsPerspectiveActive, value);
				ChannelAnalyticsSettings.IsPerspectiveActive = value;
				if (!value)
					ChannelAnalyticsSettings.PerspectiveSettings = null;

				// Items are recreated because their construction reads ChannelAnalyticsSettings,
				// which has just changed.
				ReInitFullAnalyticsList();
			}
		}

		public IChannelsConfigReader ChannelsConfigReader { get; }

		public IChannelAnalyticsSettings ChannelAnalyticsSettings { get; }

		/// <summary>
		/// Has a public setter, but the validator and every item receive the instance held at the
		/// time they were built.
		/// </summary>
		public ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; set; }

		private void ChangePerspectiveSettings(object o)
		{
			// Creates default settings on first use, so the editor below never receives null.
			if (ChannelAnalyticsSettings.PerspectiveSettings == null)
			{
				ChannelAnalyticsSettings.PerspectiveSettings = new PerspectiveInitialiseSettings()
				{
					X1 = 0.75,
					Y1 = 0,
					H1 = 0.25,
					X2 = 0.25,
					Y2 = 5.0 / 6.0,
					H2 = 1.0 / 6.0
				};
			}

			var vm = new PerspectiveSettingsEditorViewModel(
				FrameDecodingService,
				ChannelTab.PerspectiveSettings,
				ChannelAnalyticsSettings,
				CameraStreamsSettingsEditor,
				ChannelsConfigReader,
				ChannelAnalyticsSettings.PerspectiveSettings);

			var presenterOptions = new WindowPresenterOptions(
				false,
				GUISDK.GuiEngine.WindowBottomButtons.OK,
				WindowPresenterColorScheme.BrirarelSystemColorScheme,
				true);
			// The editor works directly on ChannelAnalyticsSettings.PerspectiveSettings, the same
			// object created above.
			_windowPresenter.ShowOkCancel(vm, presenterOptions);
		}

		/// <summary>
		/// These fields are not assigned in the constructor; they are read when items are built and
		/// when the perspective editor opens.
		/// </summary>
		[InjectableField] private readonly ICommonConfigReader _commonConfigReader;
		[InjectableField] private readonly IWindowPresenter _windowPresenter;

		[InjectableField] private readonly IFrameDecodingService _frameDecodingService;
		public IFrameDecodingService FrameDecodingService => _frameDecodingService;

		[InjectableField] private readonly IRtChannelsProvider _rtChannelsProvider;
		[InjectableField] private readonly Configurator.Common.IRemoteAnalyticsServerProvider _remoteAnalyticsServerProvider;
		[InjectableField] private readonly IUserInteractiveService _userInteractiveService;

		private void OnValidationStatusChanged(ValidationResult validationResult)
		{
			RotationModeValidationResult = validationResult;
		}

		private void OnTreeSettingsChanged()
		{
			TreeSettingsChanged?.Invoke();

		}

		private void ReInitFullAnalyticsList()
		{
			foreach (var analyticItem in AnalyticItems)
			{
				// Unhooks the old items before the clear, so discarded items no longer forward to
				// this view model.
				analyticItem.TreeSettingsChanged -= OnTreeSettingsChanged;
			}

			AnalyticItems.Clear();

			// The sound detector is added before the plugins; the order shown to the user comes
			// from the sort that follows.
			InitializeCustomAnalyticItems();
			InitializeExternalPlugins();
			SortAnalyticsItems();

			// Hooks are added after sorting, because the sort clears the collection and adds the
			// same items back.
			foreach (var analyticItem in AnalyticItems)
			{
				analyticItem.TreeSettingsChanged += OnTreeSettingsChanged; ;
			}
		}

		private void SortAnalyticsItems()
		{
			var listAnalyticsItems = AnalyticItems.ToList();
			// Orders items by ascending priority from the application features map, looked up by
			// lower-cased PluginId. Ids missing from the map get Int32.MaxValue and so go last.
			// For example, priorities 2 and 5 put the item with 2 first.
			listAnalyticsItems.Sort((item1, item2) =>
			{
				var p1 = Int32.MaxValue;
				var p2 = Int32.MaxValue;
				var dict = Application.Instance().Features().GetAnalyticsPriorities();
				if (dict.ContainsKey(item1.PluginId.ToLowerInvariant()))
				{
					p1 = dict[item1.PluginId.ToLowerInvariant()];
				}

				if (dict.ContainsKey(item2.PluginId.ToLowerInvariant()))
				{
					p2 = dict[item2.PluginId.ToLowerInvariant()];
				}

				if (p2 == p1)
				{
					return 0;
				}

				return p2 > p1 ? -1 : 1;
			});

			// The sort works on a copy; clearing and adding back lets the bound observable
			// collection show the new order.
			AnalyticItems.Clear();

			foreach (var item in listAnalyticsItems)
			{
				AnalyticItems.Add(item);
			}
		}

		private void InitializeCustomAnalyticItems()
		{
			var soundItemTrialButton = CreateTrialButtonVm(new Guid("07EA4B56-559B-4AB7-B8A7-80EB116BF56D"));
			var isSound = IsFeatureDisabled(PlatformInfo.PlatformDisabledFeatures.Sound);
			var soundItem = new SoundDetectorAnalyticItem(ChannelAnalyticsSettings, CameraStreamsSettingsEditor, _deviceInfoProvider, _rtChannelsProvider, _frameDecodingService, _windowPresenter, _basicCameraSettingsVm, isSound, soundItemTrialButton, _userInteractiveService);
			AnalyticItems.Add(soundItem);
		}

		private void InitializeExternalPlugins()
		{
			// A null definition list leaves only the sound detector in the list.
			var plugList = _analystMapProvider.GetAllPluginDefinitions();
			if (plugList == null)
			{
				return;
			}

			foreach (var plugDef in plugList)
			{
				CreateAnalystItem(plugDef);
			}

			foreach (var analystItem in AnalyticItems)
			{
				// Only plugin items are processed here; the sound detector item is left as it is.
				if (analystItem is PluginAnalyticItem)
				{
					// On a 3D camera only the plugin with this one fixed id is active, and every
					// other plugin is inactive.
					if (_basicCameraSettingsVm.IsPersee)
					{
						analystItem.SetActive(analystItem.PluginId == "19E81851-F745-4F71-AE70-1D4B7BC3900B");
						continue;
					}

					// On any other camera, that same plugin is always inactive, whatever the
					// attached list says.
					if (analystItem.PluginId == "19E81851-F745-4F71-AE70-1D4B7BC3900B")
					{
						analystItem.SetActive(false);
						continue;
					}

					var isFound = false;
					foreach (var analyticGuid in ChannelAnalyticsSettings.AttachedAnalystsForEditing)
					{
						// A plugin is active only if its GUID is among the attached analysts and
						// the item reports itself enabled; otherwise it is set inactive below.
						if (analystItem.PluginDefinition.Metadata.GUID.Equals(analyticGuid) && analystItem.IsEnabled)
						{
							isFound = true;
							analystItem.SetActive(true);
							break;
						}
					}

					if (!isFound)
					{
						analystItem.SetActive(false);
					}
				}
			}
		}

		private void CreateAnalystItem(IPluginDefinition plugDef)
		{
			// Only the plugin with this one fixed GUID is created with remote analytics forced.
			var isRemoteAnalyticsForced = plugDef.Metadata.GUID == Guid.Parse("65051ABD-6493-4078-A187-628A1E04FCEF");
			var analyticId = plugDef.Metadata.GUID;
			// Availability comes from the application-wide list of unavailable analytics, separate
			// from the per-server check below.
			var isFeatureAvailable = !Application.Instance().Features().GetUnavailableAnalytics().Contains(analyticId);
			var unavailableForVideoAnalyticsServer = false;
			var trialButton = CreateTrialButtonVm(analyticId);
			bool isAnalyticDisabled;
			// Without a general server, the analytic starts as not disabled; the video analytics
			// server can still disable it.
			if (!_channelToServersBinding.GeneralServerId.HasValue)
			{
				isAnalyticDisabled = false;
			}
			else
			{
				var configAdmGeneralServer = _commonConfig.GetServer(_channelToServersBinding.GeneralServerId.Value);
				isAnalyticDisabled = PlatformDisabledFeatureChecker.IsAnalyticDisabled(analyticId, configAdmGeneralServer);
			}
			// A missing or empty video analytics server id skips this check. Otherwise that server
			// disabling the analytic also disables it here, combined by OR.
			if (_channelToServersBinding.VideoAnalyticsServerId.HasValue && _channelToServersBinding.VideoAnalyticsServerId.Value != System.Guid.Empty)
			{
				var line = _commonConfig.GetServer(_channelToServersBinding.VideoAnalyticsServerId.Value);
				isAnalyticDisabled = isAnalyticDisabled || PlatformDisabledFeatureChecker.IsAnalyticDisabled(analyticId, line);
				unavailableForVideoAnalyticsServer = IsUnavailableForVideoAnalyticsServer(analyticId, _channelToServersBinding.VideoAnalyticsServerId.Value);
			}
			var item = new PluginAnalyticItem(plugDef, ChannelAnalyticsSettings, CameraStreamsSettingsEditor, _pluginSettings, _channelServerProvider, isRemoteAnalyticsForced, isFeatureAvailable, false, _commonConfigReader, _rtChannelsProvider, _frameDecodingService, _basicCameraSettingsVm, _configuratorServerInfo, isAnalyticDisabled, trialButton, unavailableForVideoAnalyticsServer, _remoteAnalyticsServerProvider, _userInteractiveService, _pluginClientToolSet);
			AnalyticItems.Add(item);
		}

		private bool IsFeatureDisabled(PlatformInfo.PlatformDisabledFeatures features)
		{
			// With no general server bound, no feature counts as disabled.
			if (!_channelToServersBinding.GeneralServerId.HasValue)
			{
				return false;
			}
			var configAdmGeneralServer = _commonConfig.GetServer(_channelToServersBinding.GeneralServerId.Value);
			return PlatformDisabledFeatureChecker.IsFeatureDisabled(features, configAdmGeneralServer);
		}

		private static bool IsUnavailableForVideoAnalyticsServer(Guid analyticId, Guid videoAnalyticsServerId)
		{
			return false;
		}

		private TrialButtonVm CreateTrialButtonVm(Guid analyticId)
		{
			// Marks the trial button for analytics that the application features list processes
			// synchronously.
			var processingSynchronously = Application.Instance().Features().GetSynchronouslyProcessedAnalytics().Contains(analyticId);
			return new TrialButtonVm(_plateRecognitionTrialLicenseStorage, _channelToServersBinding, _channelServerProvider, _disabledFeaturesInfo, processingSynchronously);
		}
	}
}
