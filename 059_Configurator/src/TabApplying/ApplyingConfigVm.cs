/*
 * Backs the settings-apply page: it collects licensing errors and warnings into a table, counts
 * them, and applies the config when the user confirms. CheckErrorsAndWarnings clears the table and
 * counters, then runs multicast setup and the licensing checker on a worker thread. Events from
 * the checker and the auto-binder reach AddNotification, which updates the table and counters on
 * the UI thread. When the check ends, ConfigurationIsOk is set and fed to the can-apply validator.
 * OK is offered only while nothing is loading or applying, with no errors and a real connection.
 * TryProcessOkAsync then stamps name and revision, prunes empty folders and runs
 * ApplyCommonConfigLogic, forwarding its events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.Util;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.MainMenu.SettingsChange;
using Configurator.SettingsValidator;

using Gardalor.ClientServer;
using Gardalor.ClientServer.Config;

namespace Configurator.TabApplying {
    using Strings = Localization.Strings.Configurator;

    [View(typeof(ApplyingConfigView))]
    class ApplyingConfigVm : ViewModelWithOkCancelOptions {
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly CommonConfigCopyHolder _commonConfigCopyHolder;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IConfiguratorSwitch _configuratorSwitch;
        private readonly IApplicationInfoProvider _applicationInfoProvider;
        private readonly IAdvancedConfigProvider _advancedConfigProvider;
        /// <summary>
        /// Re-evaluated each time ConfigurationIsOk is set; its result is mirrored into
        /// CanApplyValidationResult through the handler wired in the constructor.
        /// </summary>
        private readonly CanApplyValidator _canApplyValidator = new CanApplyValidator();

        /// <summary>
        /// ConfigUpdated and ConfigUpdating relay the events of the ApplyCommonConfigLogic created
        /// in TryProcessOkAsync; ConfigApplying fires only when RemoveEmptyFolders removed at least
        /// one folder.
        /// </summary>
        public event Action<CommonConfig> ConfigUpdated;
        public event Action ConfigUpdating;
        public event Action ConfigApplying;

        private readonly LicChannelsToServersAutoBinder _autoBinder;
        private readonly LicensingErrorChecker _licErrorChecker;
        /// <summary>
        /// When true, CanProcessOk never allows OK, so the config cannot be applied from this page.
        /// </summary>
        private readonly bool _isFakeConnect;

        /// <summary>
        /// Set for the duration of TryProcessOkAsync so CanProcessOk refuses a second apply while
        /// one is running.
        /// </summary>
        private bool _isApplying;

        public CommonConfigEditorVm CommonConfigEditorVm { get; set; }

        /// <summary>
        /// Reads through to the holder on each access, so it returns whichever config the holder
        /// holds at that moment.
        /// </summary>
        public CommonConfig CommonConfig => _commonConfigCopyHolder.CommonConfig;

        public WarningsAndErrorsTableVm WarningsAndErrorsTableVm {
            get => NotifyPropertyGet(() => WarningsAndErrorsTableVm);
            private set => NotifyPropertySet(() => WarningsAndErrorsTableVm, value);
        }

        public ValidationResult CanApplyValidationResult {
            get => NotifyPropertyGet(() => CanApplyValidationResult);
            private set => NotifyPropertySet(() => CanApplyValidationResult, value);
        }

        public SettingsChangesTableVm SettingsChangesTableVm {
            get => NotifyPropertyGet(() => SettingsChangesTableVm);
            private set => NotifyPropertySet(() => SettingsChangesTableVm, value);
        }

        public bool IsLoading {
            get => NotifyPropertyGet(() => IsLoading);
            private set => NotifyPropertySet(() => IsLoading, value);
        }

        public bool ConfigurationIsOk {
            get => NotifyPropertyGet(() => ConfigurationIsOk);
            private set {
                NotifyPropertySet(() => ConfigurationIsOk, value);
                // After notifying, the validator re-reads this object and may raise
                // ValidationStatusChanged, which updates CanApplyValidationResult.
                _canApplyValidator.UpdateValidationObject(this);
            }
        }

        public string ConfigName {
            get => NotifyPropertyGet(() => ConfigName);
            set {
                if (ConfigName == value) return;
                NotifyPropertySet(() => ConfigName, value);
            }
        }

        public int ErrorCount {
            get => NotifyPropertyGet(() => ErrorCount);
            private set {
                // Negative values are ignored, so the counter cannot be set below zero.
                if (value >= 0) { NotifyPropertySet(() => ErrorCount, value); }
            }
        }

        public int WarningCount {
            get => NotifyPropertyGet(() => WarningCount);
            private set {
                if (value >= 0) { NotifyPropertySet(() => WarningCount, value); }
            }
        }

        public string LastTimeConfigApplied {
            get => NotifyPropertyGet(() => LastTimeConfigApplied);
            private set => NotifyPropertySet(() => LastTimeConfigApplied, value);
        }

        public ApplyingConfigVm(CommonConfigCopyHolder commonConfigCopyHolder,
                                UserGroup userGroup,
                                DisabledFeaturesInfo disabledFeaturesInfo,
                                ConfiguratorServerInfo configuratorServerInfo,
                                IUserInteractiveService userInteractiveService,
                                IConfiguratorSwitch configuratorSwitch,
                                IApplicationInfoProvider applicationInfoProvider,
                                IAdvancedConfigProvider advancedConfigProvider,
                                bool isFakeConnect)
            : base(Strings.StagesControl.ApplySettingsPage, "") {
            // Subscribed first, so every later change of ConfigurationIsOk reaches
            // CanApplyValidationResult.
            _canApplyValidator.ValidationStatusChanged += result => CanApplyValidationResult = result;

            _configuratorServerInfo = configuratorServerInfo;
            WarningsAndErrorsTableVm = new WarningsAndErrorsTableVm();
            SettingsChangesTableVm = new SettingsChangesTableVm();
            _commonConfigCopyHolder = commonConfigCopyHolder;
            _userInteractiveService = userInteractiveService;
            _configuratorSwitch = configuratorSwitch;
            _applicationInfoProvider = applicationInfoProvider;
            _advancedConfigProvider = advancedConfigProvider;
            _isFakeConnect = isFakeConnect;

            LastTimeConfigApplied = CommonConfig.LocalTimeInCurrentCulture;
            // The auto-binder is built before the checker because the checker takes it; both
            // receive the config object the holder has at construction time.
            _autoBinder = new LicChannelsToServersAutoBinder(CommonConfig);
            _licErrorChecker = new LicensingErrorChecker(CommonConfig, userGroup, disabledFeaturesInfo, _autoBinder);
            SubscribeOnErrorDetected();

            ConfigName = CommonConfig.Name;
        }

        public override void Dispose() {
            base.Dispose();

            // Dropping subscribers keeps outside handlers from being called after disposal;
            // disposing the holder cancels the token of its copy task.
            ConfigUpdated = null;
            ConfigUpdating = null;
            ConfigApplying = null;
            _commonConfigCopyHolder.Dispose();
        }

        public void CheckErrorsAndWarnings() {
            // Table and counters are reset on the calling thread before the worker starts, so this
            // check counts from zero.
            WarningsAndErrorsTableVm.Clear();
            ErrorCount = 0;
            WarningCount = 0;
            Task.Run(() => {
                IsLoading = true;
                try {
                    // An exception from multicast setup or the checker is reported, and the code
                    // below still runs, so IsLoading is cleared either way.
                    MulticastHelper.SetChannelsMulticastGroups(CommonConfig);
                    _licErrorChecker.CheckErrors();
                }
                catch (Exception exception) {
                    ErrorHandler.HandleException(exception, "CheckErrorsAndWarnings");
                }
                // Final state is set on the UI thread. ConfigurationIsOk needs zero errors and
                // zero warnings: 0 errors and 2 warnings gives false, while OK stays enabled.
                // InvalidateRequerySuggested makes WPF re-query CanProcessOk now that IsLoading is
                // false.
                Invoking.InvokeIfRequired(() => {
                                              ConfigurationIsOk = ErrorCount == 0 && WarningCount == 0;
                                              IsLoading = false;
                                              CommandManager.InvalidateRequerySuggested();
                                          });
            });
        }

        public void AddModification(ModificationInfo modificationInfo) {
            SettingsChangesTableVm.AddItemOfChange(modificationInfo);
        }

        public void RemoveModification(ModificationInfo modificationInfo) {
            SettingsChangesTableVm.RemoveItemOfChange(modificationInfo);
        }

        /// <summary>
        /// Probes the provider on a worker thread. A ConfigProviderException is read as a changed
        /// login or password, while any other exception propagates to the caller.
        /// </summary>
        public async Task<bool> IsAuthInfoChanged() {
            var authInfoChanged = false;
            await Task.Run(() => {
                               try {
                                   _advancedConfigProvider.GetTimedServersConnectionsInfo();
                                   authInfoChanged = false;
                               }
                               catch (ConfigProviderException) {
                                   authInfoChanged = true;
                               }
                           });
            return authInfoChanged;
        }

        protected override bool CanProcessOk(object o) {
            if (IsLoading) return false;
            if (_isApplying) return false;
            // Warnings do not block OK; only errors, a running check, a running apply or a fake
            // connection do.
            return ErrorCount == 0 && !_isFakeConnect;
        }

        protected override async Task<bool> TryProcessOkAsync() {
            // Rechecked here, so the apply is refused with any error whatever the command state.
            if (ErrorCount > 0) return false;

            _isApplying = true;
            CommonConfig.Name = ConfigName;
            // The revision is bumped before applying and stays bumped if applying reports failure.
            ++CommonConfig.RevNum;

            // Empty folders are pruned before the config is handed to the apply logic, so they are
            // not part of the applied config.
            RemoveEmptyFolders();
            var applyCommonConfigLogic = new ApplyCommonConfigLogic(_configuratorServerInfo, CommonConfig, _userInteractiveService);
            applyCommonConfigLogic.ConfigUpdated += OnConfigUpdated;
            applyCommonConfigLogic.ConfigUpdating += OnConfigUpdating;
            var isConfigApplyed = await applyCommonConfigLogic.StartApplyingAsync();

            // The user is informed only on success, while LastTimeConfigApplied is refreshed in
            // both cases.
            if (isConfigApplyed) await InformUserAboutConfigApplied();

            LastTimeConfigApplied = CommonConfig.LocalTimeInCurrentCulture;
            _isApplying = false;
            UsageMetricsCollector.LogConfiguratorAction("ApplyConfig");
            return isConfigApplyed;
        }

        protected override bool TryProcessCancel() {
            // Discards an edited but unapplied name by reloading it from the config.
            ConfigName = CommonConfig.Name;
            return true;
        }

        /// <summary>
        /// Collects, depth first, every object under parentFolder whose subtree holds no channel
        /// descriptions. Direct children are checked before recursing, so for root holding A
        /// holding B, with no channels anywhere, the result is [A, B], parent before child.
        /// </summary>
        private IEnumerable<ISecObjectDescription> GetAllEmptyFolders(ISecObjectDescription parentFolder) {
            var emptyFolders = new List<ISecObjectDescription>();
            emptyFolders.AddRange(parentFolder.ChildObject.Where(obj => obj.GetAllChildrenChannelDescriptions().Count == 0));
            foreach (var folder in parentFolder.ChildObject)
                emptyFolders.AddRange(GetAllEmptyFolders(folder));
            return emptyFolders;
        }

        private void RemoveEmptyFolders() {
            // The query is lazy, so the tree is walked once by Any and again when the foreach
            // starts; each walk fills a fresh list before any removal, so removals do not disturb
            // the enumeration.
            var emptyFolders = GetAllEmptyFolders(CommonConfig.ChannelsConfig.RootSecObject).Select(folder => folder.Id);
            if (!emptyFolders.Any()) return;

            foreach (var idFolder in emptyFolders)
                CommonConfig.ChannelsConfig.RemoveSecObject(idFolder);
            // Reached only when at least one folder was removed.
            ConfigApplying?.Invoke();
        }

        private void OnConfigUpdated(CommonConfig commonConfig) { ConfigUpdated?.Invoke(commonConfig); }

        private void OnConfigUpdating() { ConfigUpdating?.Invoke(); }

        private async Task InformUserAboutConfigApplied() {
            try {
                // In standalone mode the client is started and the configurator closed only if the
                // user agrees, and then the auth check is skipped. If the user declines, control
                // falls through to the auth check without showing the info message.
                if (_applicationInfoProvider.IsRunFromStandaloneAndClientOrStandaloneLaunched()) {
                    if (_userInteractiveService.CanCloseAfterConfigApplyingIsDone()) {
                        _applicationInfoProvider.StartClient();
                        _configuratorSwitch.Close();
                        return;
                    }
                }
                else {
                    _userInteractiveService.ShowInfo(Strings.ApplyCommonConfigForm.ApplyingConfigIsDone);
                }
                //return to connection form if login or password is changed
                if (await IsAuthInfoChanged()) {
                    await _configuratorSwitch.ReConnectAsync(_configuratorServerInfo.Credentials, true);
                }
            }
            catch (Exception e) {
                // Failures here are reported but not rethrown, so TryProcessOkAsync still returns
                // the apply result.
                ErrorHandler.HandleException(e, "InformUserAboutConfigApplying");
            }
        }

        private void SubscribeOnErrorDetected() {
            // Auto-binder errors arrive as text and become error items; the checker's enable and
            // disable events arrive as ready-made items.
            _autoBinder.ErrorDetected += AddError;
            _licErrorChecker.ServerDisabled += AddNotification;
            _licErrorChecker.ServerEnabled += AddNotification;
        }

        private void AddError(string errorText) {
            var errorItem = new NotificationItem(NotificationType.NtError, 
                NotificationInitiatorType.Channel, 
                errorText);
            AddNotification(errorItem);
        }

        private void AddNotification(NotificationItem notificationItem) {
            // Marshals to the UI thread, since these events can come from the worker thread
            // started in CheckErrorsAndWarnings.
            Invoking.InvokeIfRequired(() => {
                WarningsAndErrorsTableVm.AddNotificationErrorsFirst(notificationItem);
                CountErrorsAndWarnings(notificationItem);
            });
        }

        private void CountErrorsAndWarnings(NotificationItem notificationItem) {
            // Any type other than NtError counts toward WarningCount, not only warnings.
            if (notificationItem.NotificationType == NotificationType.NtError) ErrorCount++;
            else WarningCount++;
        }
    }
}
