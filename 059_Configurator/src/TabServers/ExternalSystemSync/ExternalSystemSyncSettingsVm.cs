/*
 * Edits the settings of one external-system data synchronization and checks its status on the
 * server. The constructor parses the incoming JSON, or uses defaults when the string is null or
 * empty, and keeps only the first entry. It then picks the matching external system view model,
 * hands it that system's own settings and fills the bindable properties; the list of face modules
 * is fetched in the background afterwards. GetExternalSystemSyncSettings turns the bound values
 * back into a one-entry JSON list. SyncNowCommand asks the server for the status of the
 * synchronization whose id was read at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.CloudIntegration;
using Gardalor.ExternalSystemSync;
using Gardalor.GUI;
using ExternalSystemDataSync.Rest.JsonObjects;
using ExternalSystemDataSync.Settings;
using ExternalSystemDataSync.SyncStatus;
using GUISDK.Helpers;

namespace Configurator.TabServers.ExternalSystemSync
{
    internal class ExternalSystemSyncSettingsVm : BaseViewModel
    {
        /// <summary>
        /// Supplies both the REST base URL and the auth info used when fetching face modules.
        /// </summary>
        private readonly ServerCredentials _serverCredentials;
        /// <summary>
        /// Taken from the loaded settings and used only to build the status URL in GetStatus.
        /// </summary>
        private readonly Guid _synchronizationId;
        /// <summary>
        /// Helper for default settings, period conversion, module name mapping, HTTP clients and
        /// the server REST URL.
        /// </summary>
        private readonly ExternalSystemVmExtension _externalSystemVmExtension;
        private readonly List<ExternalSystemVm> _availableExternalSystems;

        public ExternalSystemSyncSettingsVm(string externalSystemSettingsJsonString,
            ServerCredentials serverCredentials, ExternalSystemStorage externalSystemStorage)
        {
            _serverCredentials = serverCredentials;
            _externalSystemVmExtension = new ExternalSystemVmExtension();

            // A null or empty string falls back to the helper's defaults; First below throws if
            // the resulting list is empty.
            var externalSystemSyncSettingsList = string.IsNullOrEmpty(externalSystemSettingsJsonString)
                ? _externalSystemVmExtension.GetDefaultSettings()
                : SynchronizationSettings.DeserializeSettings(externalSystemSettingsJsonString);

            //Only first sync settings is supported.
            var currentSettings = externalSystemSyncSettingsList.First();
            var moduleSettings = currentSettings.ModuleSettings;

            _availableExternalSystems = ExternalSystemVm.CreateExternalSystemVms(externalSystemStorage);
            // First throws when no available system has the type stored in the settings, so every
            // saved type must exist in the storage.
            SelectedExternalSystemVm =
                _availableExternalSystems.First(s => s.SystemId == currentSettings.ExternalSystemType);

            var externalSystemSettingsString = currentSettings.GetExternalSystemSettingsString();
            // Only the selected system receives the stored settings string for that system.
            SelectedExternalSystemVm.SetInitialSettings(externalSystemSettingsString);

            _synchronizationId = currentSettings.SynchronizationId;

            IsSynchronizationEnabled = currentSettings.IsEnabled;
            // The helper receives this instance so it can fill in the period properties from the
            // millisecond interval; GetSyncPeriod later converts SyncPeriod and
            // SelectedTimeMeasureIndex back to milliseconds.
            _externalSystemVmExtension.SetSyncPeriod(currentSettings.IntervalBetweenSynchronizationsMs, this);
            SyncPortion = currentSettings.SynchronizationPortion;

            RestApiLogin = moduleSettings.Login;
            RestApiPassword = moduleSettings.Password;

            // Starts the module fetch without waiting, so the constructor returns before
            // AvailableModules and SelectedModuleName are set.
            SetFaceModuleSettings(moduleSettings);

            SyncNowCommand = new RelayCommand(UpdateSyncStatus);
        }

        private void SetFaceModuleSettings(ModuleSettings moduleSettings)
        {
            // Runs on a thread-pool task. A failed request is only logged and leaves
            // SelectedModuleName empty, which makes GetExternalSystemSyncSettings return null.
            Task.Run(async () =>
            {
                try
                {
                    var availableModules = await GetAvailableModulesAsync();
                    AvailableModules = availableModules;
                    // Converts the stored module name into the form used in the fetched list;
                    // GetModuleName does the reverse when saving.
                    SelectedModuleName =
                        _externalSystemVmExtension.GetModuleNameString(moduleSettings.ModuleName, AvailableModules);
                }
                catch (Exception exception)
                {
                    Logger.Exception(exception, "An error occurred while try to get available modules.");
                }
            });
        }

        public ICommand SyncNowCommand { get; }

        public SynchronizationStatus SyncStatus
        {
            get => NotifyPropertyGet(() => SyncStatus);
            private set => NotifyPropertySet(() => SyncStatus, value);
        }

        public string RestApiLogin
        {
            get => NotifyPropertyGet(() => RestApiLogin);
            set => NotifyPropertySet(() => RestApiLogin, value);
        }

        public string RestApiPassword
        {
            get => NotifyPropertyGet(() => RestApiPassword);
            set => NotifyPropertySet(() => RestApiPassword, value);
        }

        public string LocalTimeString
        {
            get => NotifyPropertyGet(() => LocalTimeString);
            set => NotifyPropertySet(() => LocalTimeString, value);
        }

        public int SuccessCount
        {
            get => NotifyPropertyGet(() => SuccessCount);
            set => NotifyPropertySet(() => SuccessCount, value);
        }

        public int FailedCount
        {
            get => NotifyPropertyGet(() => FailedCount);
            set => NotifyPropertySet(() => FailedCount, value);
        }

        /// <summary>
        /// Amount in the unit chosen by SelectedTimeMeasureIndex, not milliseconds.
        /// </summary>
        public uint SyncPeriod
        {
            get => NotifyPropertyGet(() => SyncPeriod);
            set => NotifyPropertySet(() => SyncPeriod, value);
        }

        public int SelectedTimeMeasureIndex
        {
            get => NotifyPropertyGet(() => SelectedTimeMeasureIndex);
            set => NotifyPropertySet(() => SelectedTimeMeasureIndex, value);
        }

        public bool IsSynchronizationEnabled
        {
            get => NotifyPropertyGet(() => IsSynchronizationEnabled);
            set => NotifyPropertySet(() => IsSynchronizationEnabled, value);
        }

        public int SyncPortion
        {
            get => NotifyPropertyGet(() => SyncPortion);
            set => NotifyPropertySet(() => SyncPortion, value);
        }

        public List<string> AvailableModules
        {
            get => NotifyPropertyGet(() => AvailableModules);
            private set => NotifyPropertySet(() => AvailableModules, value);
        }

        public string SelectedModuleName
        {
            get => NotifyPropertyGet(() => SelectedModuleName);
            set => NotifyPropertySet(() => SelectedModuleName, value);
        }

        public ExternalSystemVm SelectedExternalSystemVm
        {
            get => NotifyPropertyGet(() => SelectedExternalSystemVm);
            set => NotifyPropertySet(() => SelectedExternalSystemVm, value);
        }

        //For UI binding:
        public List<ExternalSystemVm> AvailableExternalSystems
        {
            get => _availableExternalSystems;
        }

        /// <summary>
        /// Builds the JSON for the single synchronization entry from the bound properties and the
        /// selected system's settings control. Returns null while no module is selected, for
        /// example before the background module fetch finishes or after it failed.
        /// </summary>
        public string GetExternalSystemSyncSettings()
        {
            var intervalBetweenSynchronizationsMs =
                _externalSystemVmExtension.GetSyncPeriod(SyncPeriod, SelectedTimeMeasureIndex);

            if (string.IsNullOrEmpty(SelectedModuleName))
            {
                return null;
            }

            var externalSystemVm = SelectedExternalSystemVm;
            var settings = externalSystemVm.SettingsControl.GetSettingsJsonString();

            var moduleName = _externalSystemVmExtension.GetModuleName(SelectedModuleName);
            var moduleSettings = new ModuleSettings(RestApiLogin, RestApiPassword, moduleName);

            var externalSystemSettings = new SynchronizationSettings(externalSystemVm.SystemId,
                IsSynchronizationEnabled, SyncPortion, intervalBetweenSynchronizationsMs, moduleSettings, settings, externalSystemVm.SystemId, null);

            // Wrapped in a list because SerializeSettings takes a list, though only one entry is
            // produced here.
            var settingsList = new List<SynchronizationSettings>() { externalSystemSettings };
            return SynchronizationSettings.SerializeSettings(settingsList);
        }

        /// <summary>
        /// Queries the server's /faceconfig endpoint with the server auth info and returns the
        /// names of enabled configurations only, in the order the server sends them.
        /// </summary>
        private async Task<List<string>> GetAvailableModulesAsync()
        {
            using (var httpClient = _externalSystemVmExtension.CreateHttpClient(_serverCredentials.AuthInfo))
            {
                var url = _externalSystemVmExtension.GetServerRestApiUrl(_serverCredentials) + "/faceconfig";

                var httpResponse = await httpClient.GetStringAsync(url);
                var faceConfigsObj = httpResponse.JsonDeserialize<FacesModulesConfigurations>();
                var faceConfigs = faceConfigsObj.FacesModuleConfigurationsCollection.Where(x => x.Enabled).Select(configuration => configuration.Name);
                return faceConfigs.ToList();
            }
        }

        /// <summary>
        /// Reads the synchronization's status with the REST API login and password entered in this
        /// view, not with the server credentials.
        /// </summary>
        private async Task GetStatus()
        {
            using (var httpClient = _externalSystemVmExtension.CreateHttpClient(RestApiLogin, RestApiPassword))
            {
                var serverUrl = _externalSystemVmExtension.GetServerRestApiUrl(_serverCredentials);
                var url = $"{serverUrl}/external-system-data-synchronization/{_synchronizationId}";
                string response;

                try
                {
                    response = await httpClient.GetStringAsync(url);
                }
                catch (Exception exception)
                {
                    // A failed request sets Unknown and returns, leaving the counts and time from
                    // the previous check unchanged.
                    Logger.Exception(exception, "Error occurred while getting synchronization status");
                    SyncStatus = SynchronizationStatus.Unknown;
                    return;
                }

                var syncStatusWithShortDescription =
                    SynchronizationSettings.DeserializeSyncStatus(response);

                SyncStatus = syncStatusWithShortDescription.Status;
                SuccessCount = syncStatusWithShortDescription.SuccessCount;
                FailedCount = syncStatusWithShortDescription.FailedCount;

                var isSyncStatusEnded = SyncStatus == SynchronizationStatus.Complete ||
                                        SyncStatus == SynchronizationStatus.CompletedWithErrors;

                // The time is shown only for Complete or CompletedWithErrors, converted from UTC
                // to local time; any other status clears it.
                LocalTimeString = isSyncStatusEnded == false
                    ? ""
                    : syncStatusWithShortDescription.UpdateStatusTimeUtc.ToLocalTime().ToString(DateTimeFormats.ShortDateTime);
            }
        }

        /// <summary>
        /// Handler of SyncNowCommand; the command parameter is ignored.
        /// </summary>
        private async void UpdateSyncStatus(object obj = null)
        {
            await GetStatus();
        }
    }
}
