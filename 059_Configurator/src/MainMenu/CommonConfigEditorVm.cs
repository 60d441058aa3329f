/*
 * Coordinates the configurator's editor stages. It picks the starting stage from the current
 * user's group and swaps the active editor whenever CurrentStage changes. It also routes
 * settings-change detector events into ConfigChangeVm and the applying view model, and runs the
 * apply and restart commands. CurrentEditorVm and the _stageWasForcedCreated flag are shared
 * between the stage setter and the navigation handlers. A forced navigation sets the flag before
 * assigning CurrentStage, builds the editor synchronously through ConfigStagesCreator, and then
 * clears the flag. Otherwise the setter builds the editor on a background task.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.Extensions;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.DispatchingService;
using Configurator.MainMenu.SettingsChange;
using Configurator.TabApplying;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabServers;
using Configurator.TabVideoAnalytics;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.MainMenu
{
    internal class CommonConfigEditorVm : BaseViewModel, IDisposable
    {
        /// <summary>
        /// While true, the CurrentStage setter stops before scheduling ChangeCurrentEditor, because
        /// the caller builds the editor itself; ConfigureArchive, OnCameraChanged and
        /// OpenVideoAnalytics set it before changing the stage and reset it afterwards.
        /// </summary>
        private bool _stageWasForcedCreated;

        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IConfiguratorSwitch _configuratorSwitch;
        private readonly IWindowPresenter _windowPresenter;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly CommonConfigCopyHolder _configCopyHolder;
        private readonly ApplyingConfigVm _applyingConfigVm;
        private readonly SettingsChangeDetectorStarter _settingsChangeDetectorStarter;
        private readonly ConfigStagesCreator _configStagesCreator;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly bool _isFakeConnect;
        private readonly IServerSettingsModifier _serverSettingsModifier;

        private readonly ExternalSystemStorage _externalSystemStorage;

        public CommonConfigEditorVm(
            ConfiguratorServerInfo configuratorServerInfo,
            DisabledFeaturesInfo disabledFeaturesInfo,
            IUserInteractiveService userInteractiveService,
            IConfiguratorSwitch configuratorSwitch,
            CommonConfigCopyHolder configCopyHolder,
            IWindowPresenter windowPresenter,
            IAdvancedConfigProvider advancedConfigProvider,
            DeviceInfoProvider deviceInfoProvider,
            bool isFakeConnect,
            IServerSettingsModifier serverSettingsModifier,
            IViewModelsFactory viewModelsFactory,
            IAnalystMapProvider analystMapProvider, 
            ExternalSystemStorage externalSystemStorage)
        {
            _isFakeConnect = isFakeConnect;
            _serverSettingsModifier = serverSettingsModifier;
            _externalSystemStorage = externalSystemStorage;
            _windowPresenter = windowPresenter;
            _userInteractiveService = userInteractiveService;
            _configuratorSwitch = configuratorSwitch;
            _configCopyHolder = configCopyHolder;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _configuratorServerInfo = configuratorServerInfo;

            IsGisDisabled = _disabledFeaturesInfo.IsGisDisabled();

            var authInfo = configuratorServerInfo.Credentials.AuthInfo;
            // With a fake connection there are no real credentials to match, so the first
            // configured user is taken; LINQ First throws if the config has no users.
            var currentUser = isFakeConnect
                ? _configCopyHolder.CommonConfig.Users.First()
                : _configCopyHolder.CommonConfig.FindUserByAuthInfo(authInfo);

            _configStagesCreator = new ConfigStagesCreator(deviceInfoProvider, viewModelsFactory);
            // Both loading flags move together: LoadingStarted sets IsCreateBatchCameras and
            // IsLoading to true, and LoadingFinished sets both back to false.
            _configStagesCreator.LoadingFinished += () =>
            {
                IsLoading = false;
                IsCreateBatchCameras = false;
            };
            _configStagesCreator.LoadingStarted += () =>
            {
                IsCreateBatchCameras = true;
                IsLoading = true;
            };
            _configStagesCreator.CameraChanged += OnCameraChanged;
            _configStagesCreator.GoToVideoAnalyticsRequested += OpenVideoAnalytics;

            _settingsChangeDetectorStarter = new SettingsChangeDetectorStarter(_configCopyHolder.CommonConfig,
                advancedConfigProvider,
                analystMapProvider);
            _configStagesCreator.NewLicenseKeyWasInstalled += _settingsChangeDetectorStarter.NotifyNewLicenseKeyWasInstalled;

            // The CurrentStage setter returns early for NoRights without building an editor, so
            // the NoRightsVm has to be assigned here directly.
            CurrentStage = _configStagesCreator.GetDefaultEditorStageForUser(currentUser.Group);
            if (CurrentStage == ConfigStages.NoRights)
            {
                CurrentEditorVm = new NoRightsVm();
            }

            var disabledStages = _configStagesCreator.GetDisabledStagesForUserGroup(currentUser.Group);
            DisabledStages = new ObservableCollection<ConfigStages>(disabledStages);

            // ConfigChangeVm and _applyingConfigVm must exist before
            // SubscribeOnSettingsChangeDetector runs, because that method binds detector events to
            // methods of these instances.
            ConfigChangeVm = new ConfigChangeVm();
            ConfigChangeVm.ApplyIsBlocked += value => { IsConfigNotActual = value; };
            ConfigChangeVm.StorageIsBlocked += value => { StorageIsBlocked = value; };

            _applyingConfigVm = viewModelsFactory.CreateApplyingConfigVm();
            _applyingConfigVm.ConfigUpdated += async (config) => await OnConfigUpdatedAsync(config);
            _applyingConfigVm.ConfigUpdating += OnConfidUpdating;
            _applyingConfigVm.ConfigApplying += RaiseConfigApplying;

            SubscribeOnSettingsChangeDetector();
        }

        /// <summary>
        /// Unsubscribes from the applying view model, disposes the owned objects and the current
        /// editor, and drops every StageChanged subscriber.
        /// </summary>
        public void Dispose()
        {
            _applyingConfigVm.ConfigUpdating -= OnConfidUpdating;
            _applyingConfigVm.ConfigApplying -= RaiseConfigApplying;
            _applyingConfigVm.Dispose();
            (CurrentEditorVm as IDisposable)?.Dispose();
            _settingsChangeDetectorStarter.Dispose();
            _configStagesCreator.Dispose();
            StageChanged = null;
        }

        public event Action StageChanged;
        public event Action ConfigApplying;

        public ConfigStages? CurrentStage
        {
            get => NotifyPropertyGet(() => CurrentStage);
            set
            {
                // Assigning the stage that is already current does nothing, so no editor is saved
                // or rebuilt.
                var oldStage = CurrentStage;
                if (oldStage == value)
                {
                    return;
                }
                
                // The new value is stored before the current editor is cleaned up, so code below
                // and StageChanged handlers already see the new stage.
                NotifyPropertySet(() => CurrentStage, value);
                if (value == ConfigStages.NoRights)
                {
                    return;
                }

                // IsLoading stays true until ConfigStagesCreator raises LoadingFinished.
                IsLoading = true;
                // Saves the outgoing editor's settings into the shared config, disposes it and
                // leaves CurrentEditorVm null before the next editor is created.
                CompleteCurrentSettingsBeforeClose();
                if (CurrentStage == ConfigStages.ServerSettings && CurrentEditorVm != null)
                {
                    ((ServersConfigEditorVm) CurrentEditorVm).CameraChanged -= _configStagesCreator.NotifyCameraChanged;
                }

                if (CurrentStage == ConfigStages.VideoAnalyticsSettings && CurrentEditorVm != null)
                {
                    ((VideoAnalyticsVm) CurrentEditorVm).ToCameraGoing -= _configStagesCreator.NotifyCameraChanged;
                }

                // StageChanged fires after the old editor is cleared but before the new editor
                // exists.
                StageChanged?.Invoke();
                if (_stageWasForcedCreated)
                {
                    return;
                }

                // The new editor is created on a thread-pool thread, so CurrentEditorVm is
                // assigned asynchronously, after the setter has already returned.
                Task.Run(() => { ChangeCurrentEditor(); });
            }
        }

        public ObservableCollection<ConfigStages> DisabledStages
        {
            get => NotifyPropertyGet(() => DisabledStages);
            set => NotifyPropertySet(() => DisabledStages, value);
        }

        public ConfigChangeVm ConfigChangeVm
        {
            get => NotifyPropertyGet(() => ConfigChangeVm);
            private set => NotifyPropertySet(() => ConfigChangeVm, value);
        }

        /// <summary>
        /// The size mode is forwarded to ConfigChangeVm, and to the current editor only when that
        /// editor is a ChannelsConfigEditorVm.
        /// </summary>
        public bool IsSmallSize
        {
            get => NotifyPropertyGet(() => IsSmallSize);
            set
            {
                NotifyPropertySet(() => IsSmallSize, value);
                ConfigChangeVm.IsSmallSize = value;
                if (CurrentEditorVm is ChannelsConfigEditorVm currentEditor)
                {
                    currentEditor.IsSmallSize = value;
                }
            }
        }

        public bool IsConfigNotActual
        {
            get => NotifyPropertyGet(() => IsConfigNotActual);
            set => NotifyPropertySet(() => IsConfigNotActual, value);
        }

        public bool StorageIsBlocked
        {
            get => NotifyPropertyGet(() => StorageIsBlocked);
            set => NotifyPropertySet(() => StorageIsBlocked, value);
        }

        public bool IsLoading
        {
            get => NotifyPropertyGet(() => IsLoading);
            set => NotifyPropertySet(() => IsLoading, value);
        }

        public bool IsCreateBatchCameras
        {
            get => NotifyPropertyGet(() => IsCreateBatchCameras);
            set => NotifyPropertySet(() => IsCreateBatchCameras, value);
        }

        public bool IsGisDisabled
        {
            get => NotifyPropertyGet(() => IsGisDisabled);
            set => NotifyPropertySet(() => IsGisDisabled, value);
        }

        public ConfigEditorVm CurrentEditorVm
        {
            get => NotifyPropertyGet(() => CurrentEditorVm);
            set => NotifyPropertySet(() => CurrentEditorVm, value);
        }

        /// <summary>
        /// Each read of these properties creates a new RelayCommand instance.
        /// </summary>
        public RelayCommand ApplyCommand => new RelayCommand(ApplyExecuted);
        public RelayCommand RestartCommand => new RelayCommand(RestartExecuted);

        /// <summary>
        /// Shows a wait dialog while the config copy is compared. If nothing changed, it returns
        /// true without asking; otherwise the user decides whether to close without saving.
        /// </summary>
        public async Task<bool> CanBeClosed()
        {
            var waitDialog = new WaitDialogWithoutAction();
            waitDialog.ShowAndRun(1, GeneralEditor.CheckingConfiguration, true, string.Empty);
            var isChanged = await _configCopyHolder.IsConfigChanged();
            waitDialog.Close();

            if (!isChanged)
            {
                return true;
            }

            return _userInteractiveService.CanCloseWithoutSavingConfig();
        }

        /// <summary>
        /// A fake connection has no server to watch, so the detector is not started.
        /// StartDetectorAsync is not awaited.
        /// </summary>
        public void StartSettingsChangeDetector(CommonConfig commonConfig)
        {
            if (_isFakeConnect)
            {
                return;
            }

            _settingsChangeDetectorStarter.StartDetectorAsync(commonConfig);
        }

        /// <summary>
        /// Jumps straight to the server settings of one server. It builds the servers editor
        /// synchronously, selects serverId in it and then opens the server settings modifier.
        /// </summary>
        public void ConfigureArchive(Guid serverId)
        {
            _stageWasForcedCreated = true;
            CurrentStage = ConfigStages.ServerSettings;
            CompleteCurrentSettingsBeforeClose();
            CurrentEditorVm = _configStagesCreator.ChangeCurrentEditor(ConfigStages.ServerSettings, this);
            ((ServersConfigEditorVm) CurrentEditorVm).NotifyServerChanged(serverId);
            _stageWasForcedCreated = false;
            var secServer = _configCopyHolder.CommonConfig.Servers.FirstOrDefault(a => a.Id == serverId);
            // An unknown serverId leaves the servers editor open but skips the settings modifier.
            if (secServer == null)
            {
                return;
            }

            var isReplicationServer = secServer.IsReplicationServer;
            _serverSettingsModifier.ChangeServerSettings(serverId,
                isReplicationServer, _configCopyHolder.CommonConfig,
                _configuratorServerInfo.Credentials,
                _disabledFeaturesInfo,
                _userInteractiveService,
                _externalSystemStorage);
        }

        /// <summary>
        /// While a new config is being loaded, the detector stops checking whether the config is
        /// still current.
        /// </summary>
        private void OnConfidUpdating()
        {
            _settingsChangeDetectorStarter.StopCheckingForActualConfig();
        }

        /// <summary>
        /// Forces the channels stage and builds its editor synchronously. Guid.Empty means no
        /// camera is to be selected. If the creator returns another editor type, the as cast yields
        /// null and CurrentEditorVm becomes null.
        /// </summary>
        private void OnCameraChanged(Guid cameraId)
        {
            _stageWasForcedCreated = true;
            CurrentStage = ConfigStages.ChannelsSettings;
            var channelsConfigEditorVm =
                _configStagesCreator.ChangeCurrentEditor(ConfigStages.ChannelsSettings, this) as
                    ChannelsConfigEditorVm;
            if (cameraId != Guid.Empty)
            {
                channelsConfigEditorVm?.OnCameraChanged(cameraId);
            }

            CurrentEditorVm = channelsConfigEditorVm;
            _stageWasForcedCreated = false;
        }

        /// <summary>
        /// Same forced-navigation pattern as OnCameraChanged, but for the video analytics stage and
        /// with no item to select.
        /// </summary>
        private void OpenVideoAnalytics()
        {
            _stageWasForcedCreated = true;
            CurrentStage = ConfigStages.VideoAnalyticsSettings;
            var videoAnalyticsVm =
                _configStagesCreator.ChangeCurrentEditor(ConfigStages.VideoAnalyticsSettings, this) as VideoAnalyticsVm;
            CurrentEditorVm = videoAnalyticsVm;
            _stageWasForcedCreated = false;
        }

        /// <summary>
        /// Per-stage changes, modifications, remote and local config changes and storage
        /// availability from the detector are fanned out to ConfigChangeVm and the applying view
        /// model.
        /// </summary>
        private void SubscribeOnSettingsChangeDetector()
        {
            _settingsChangeDetectorStarter.ConfigStageChanged += OnConfigStageChanged;
            _settingsChangeDetectorStarter.ModificationAdded += _applyingConfigVm.AddModification;
            _settingsChangeDetectorStarter.ModificationRemoved += _applyingConfigVm.RemoveModification;
            _settingsChangeDetectorStarter.ConfigChangedRemotely += ConfigChangeVm.NotifyActualityConfigChanged;
            _settingsChangeDetectorStarter.ConfigChangedLocally += ConfigChangeVm.NotifyConfigChangedLocally;
            _settingsChangeDetectorStarter.StorageAvailabilityChanged += ConfigChangeVm.NotifyStorageAvailabilityChanged;
        }

        private void OnConfigStageChanged(ConfigStages stage, bool isSettingChanged)
        {
            ConfigChangeVm.NotifySettingsChanged(stage, isSettingChanged);
        }

        private void RaiseConfigApplying()
        {
            ConfigApplying?.Invoke();
        }

        /// <summary>
        /// The order matters: errors and warnings are checked first, and the current editor's
        /// settings are saved into the config before the applying dialog is shown.
        /// ApplyConfigSettings is called on the editor after ShowOkCancel returns.
        /// </summary>
        private void ApplyExecuted(object obj)
        {
            _applyingConfigVm.CheckErrorsAndWarnings();
            CurrentEditorVm?.SaveConfigSettings();
            var windowPresenterOptions = new WindowPresenterOptions(false,
                WindowBottomButtons.None,
                WindowPresenterColorScheme.OnWhite,
                true);
            _windowPresenter.ShowOkCancel(_applyingConfigVm, windowPresenterOptions);
            CurrentEditorVm?.ApplyConfigSettings();
        }

        private async void RestartExecuted(object obj)
        {
            // Whether the authentication info changed is passed to the reconnect along with the
            // stored credentials.
            var authInfoChanged = await _applyingConfigVm.IsAuthInfoChanged();
            await _configuratorSwitch.ReConnectAsync(_configuratorServerInfo.Credentials, authInfoChanged);
        }

        private void ChangeCurrentEditor()
        {
            // Storage availability is forwarded to the editor only while the server settings stage
            // is active. The handler is detached for every other stage.
            if (CurrentStage == ConfigStages.ServerSettings)
            {
                _settingsChangeDetectorStarter.StorageAvailabilityChanged += OnStorageAvailabilityChanged;
            }
            else
            {
                _settingsChangeDetectorStarter.StorageAvailabilityChanged -= OnStorageAvailabilityChanged;
            }

            (CurrentEditorVm as IDisposable)?.Dispose();
            // A null stage leaves no editor at all.
            if (CurrentStage != null)
            {
                CurrentEditorVm = _configStagesCreator.ChangeCurrentEditor(CurrentStage.Value, this);
            }
        }

        private void CompleteCurrentSettingsBeforeClose()
        {
            if (CurrentEditorVm == null)
            {
                return;
            }

            // A channels editor gets its event handlers detached before it is saved and disposed.
            if (CurrentEditorVm is ChannelsConfigEditorVm currentEditor)
            {
                currentEditor.DetachOldEvents();
            }

            CurrentEditorVm?.SaveConfigSettings();
            // After the save, the shared config raises a channels-changed notification so other
            // consumers see the edits.
            _configCopyHolder.CommonConfig.NotifyChannelsConfigChanged();
            (CurrentEditorVm as IDisposable)?.Dispose();
            CurrentEditorVm = null;
        }

        private void OnStorageAvailabilityChanged(bool value)
        {
            if (CurrentEditorVm == null)
            {
                return;
            }

            // Only the servers editor takes storage availability; for other stages the value is
            // dropped.
            if (CurrentStage == ConfigStages.ServerSettings)
            {
                ((ServersConfigEditorVm) CurrentEditorVm).NotifyStorageAvailablityChanged(value);
            }
        }

        /// <summary>
        /// Refreshes server info from the new config and waits for any copy in progress, then hands
        /// the config to the copy holder and to the detector.
        /// </summary>
        private async Task OnConfigUpdatedAsync(CommonConfig commonConfig)
        {
            // The bindings are deep-cloned, so the server info does not share the binding objects
            // with the incoming config.
            var channelBindings = new ConfigChannelBindings(commonConfig.ChannelsBindings.DeepClone());
            var sourceChannelIds = commonConfig.ChannelsConfig.SecChannels.Select(a => a.Id).ToList();
            _configuratorServerInfo.UpdateInfoFromConfig(channelBindings, sourceChannelIds);
            // The copy holder is polled every 500 ms until it has finished making a copy, so the
            // config update does not overlap that copy.
            while (_configCopyHolder.IsCopyMaking)
            {
                await Task.Delay(500);
            }

            await Task.Run(() => { _configCopyHolder.UpdateCommonConfigAsync(commonConfig); });
            await _settingsChangeDetectorStarter.UpdateCommonConfigAsync(commonConfig);
        }
    }
}
