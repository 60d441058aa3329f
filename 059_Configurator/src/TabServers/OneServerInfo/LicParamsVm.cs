/*
 * Shows one server's license parameters in the UI. The constructor copies the key and
 * network-license details from the server info. FillLicInfo sorts the configured channel bindings
 * into hardware and reserved channels, both for this server and for the servers sharing a network
 * key. It then has LicParamsItemsFactory build rows for three observable collections. Later
 * refreshes merge rows by option name instead of replacing them. A copy command puts the key id on
 * the clipboard and shows a tooltip that a timer hides, and an update command checks the server
 * state before starting a license install.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Network;
using Configurator.Common;
using Configurator.LicenseInstall;
using Configurator.TabServers.ListServers;
using GUISDK;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers.OneServerInfo
{
    internal class LicParamsVm : BaseViewModel, IDisposable
    {
        #region Readonly fields

        private readonly IUserInteractiveService _userInteractiveService;
        private readonly SecServer _secServer;
        private readonly IAdvancedConfigProvider _configProvider;
        private readonly IWaitDialog _waitDialog;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly CommonConfig _config;
        private readonly Timer _timer;
        /// <summary>
        /// Ids of servers whose channels are counted against the shared network key; never null
        /// after construction, an empty list when none is passed.
        /// </summary>
        private readonly List<Guid> _serverIdOnNetworkKey;

        #endregion

        #region Constructors

        public LicParamsVm(LicParams licParams, ServerInfo serverInfo, IUserInteractiveService userInteractiveService,
            SecServer secServer, IAdvancedConfigProvider configProvider, IWaitDialog waitDialog,
            ConfiguratorServerInfo configuratorServerInfo, CommonConfig config, List<Guid> serverIdOnNetworkKey)
        {
            _userInteractiveService = userInteractiveService;
            _secServer = secServer;
            _configProvider = configProvider;
            _waitDialog = waitDialog;
            _configuratorServerInfo = configuratorServerInfo;
            _config = config;
            _serverIdOnNetworkKey = serverIdOnNetworkKey ?? new List<Guid>();
            // Read-only configuration access is kept separate from IsUpdateLicenseEnabled, which
            // depends only on the server state.
            IsUpdateLicenseAvailable = !CommonConfigurationHelper.IsReadOnlyAccess();

            // Without server info, the network-license fields, key id and IsUpdateLicenseEnabled
            // are not set here.
            if (serverInfo != null)
            {
                NetworkLicenseIp = ConstructNetworkLicenseIpString(serverInfo.LicenseInformation.NetworkLicenseIp);
                NetworkLicenseHostName = serverInfo.LicenseInformation.NetworkLicenseHostName;
                IsNetworkKey = serverInfo.LicenseParameters.NetworkLicense;
                KeyIdentificator = serverInfo.LicenseInformation.LicenseId;

                // Updating is allowed only while the server reports one of these two ready states.
                IsUpdateLicenseEnabled = serverInfo.ServerState == ServerStates.Ready ||
                                         serverInfo.ServerState == ServerStates.ReadyV7020DifferentProtobuf;
            }

            UpdateLicenseCommand = new RelayCommand(UpdateSelectedServerLicense);
            CopyLicenceKeyToBufferCommand = new RelayCommand(CopyLicenceToBuffer);
            // The collections must exist before FillLicInfo runs, because it merges into them
            // rather than creating them.
            CountedLicElements = new ObservableCollection<LicParamsItemVm>();
            VideoAnalystLicElements = new ObservableCollection<LicParamsItemVm>();
            UncountedLicElements = new ObservableCollection<LicParamsItemVm>();

            if (licParams == null)
            {
                LicParamsAreEmpty = true;
            }
            else
            {
                FillLicInfo(licParams);
            }

            // Interval is in milliseconds, so the copy tooltip stays up three seconds after the
            // timer is started.
            _timer = new Timer() { Interval = 3000 };
            _timer.Tick += TimerOnTick;
        }

        #endregion

        #region Public Properties and events

        /// <summary>
        /// Raised after a successful license install, once the key id has been cleared and the
        /// update button disabled.
        /// </summary>
        public event Action NewLicenseKeyWasInstalled;

        public bool IsUpdateLicenseAvailable { get; }

        public bool IsUpdateLicenseEnabled
        {
            get { return NotifyPropertyGet(() => IsUpdateLicenseEnabled); }
            private set { NotifyPropertySet(() => IsUpdateLicenseEnabled, value); }
        }

        public ObservableCollection<LicParamsItemVm> CountedLicElements { get; }
        public ObservableCollection<LicParamsItemVm> VideoAnalystLicElements { get; }
        public ObservableCollection<LicParamsItemVm> UncountedLicElements { get; }

        public ICommand UpdateLicenseCommand
        {
            get { return NotifyPropertyGet(() => UpdateLicenseCommand); }
            set { NotifyPropertySet(() => UpdateLicenseCommand, value); }
        }

        public ICommand CopyLicenceKeyToBufferCommand
        {
            get { return NotifyPropertyGet(() => CopyLicenceKeyToBufferCommand); }
            set { NotifyPropertySet(() => CopyLicenceKeyToBufferCommand, value); }
        }

        public string KeyIdentificator
        {
            get { return NotifyPropertyGet(() => KeyIdentificator); }
            set { NotifyPropertySet(() => KeyIdentificator, value); }
        }

        public string NetworkLicenseHostName
        {
            get { return NotifyPropertyGet(() => NetworkLicenseHostName); }
            set { NotifyPropertySet(() => NetworkLicenseHostName, value); }
        }

        public string NetworkLicenseIp
        {
            get { return NotifyPropertyGet(() => NetworkLicenseIp); }
            set { NotifyPropertySet(() => NetworkLicenseIp, value); }
        }

        public bool LicParamsAreEmpty
        {
            get { return NotifyPropertyGet(() => LicParamsAreEmpty); }
            set { NotifyPropertySet(() => LicParamsAreEmpty, value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only stops the tooltip timer; the Tick handler stays attached.
        /// </summary>
        public void Dispose()
        {
            _timer.Stop();
        }

        public bool KeyTooltipIsActive
        {
            get { return NotifyPropertyGet(() => KeyTooltipIsActive); }
            set { NotifyPropertySet(() => KeyTooltipIsActive, value); }
        }

        public bool IsNetworkKey
        {
            get { return NotifyPropertyGet(() => IsNetworkKey); }
            set { NotifyPropertySet(() => IsNetworkKey, value); }
        }
        public bool IsVideoAnalyticsServer
        {
            get { return NotifyPropertyGet(() => IsVideoAnalyticsServer); }
            set { NotifyPropertySet(() => IsVideoAnalyticsServer, value); }
        }

        /// <summary>
        /// A null refresh sets LicParamsAreEmpty but leaves the existing rows in the collections.
        /// Otherwise the merge goes through Invoking.BeginInvokeIfRequired, since it changes
        /// observable collections.
        /// </summary>
        public void UpdateLicenseInfo(LicParams licParams)
        {
            if (licParams == null)
            {
                LicParamsAreEmpty = true;
                return;
            }

            Invoking.BeginInvokeIfRequired(() => { FillLicInfo(licParams); });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each binding maps a channel to a hardware server id and a reserved server id, so one
        /// channel can land in several lists. For example, a channel run by this server and
        /// reserved on server B, where both ids are on the network key, goes into the hardware,
        /// hardware-on-key and reserved-on-key lists.
        /// </summary>
        private void FillLicInfo(LicParams licParams)
        {
            IsVideoAnalyticsServer = licParams.VideoAnalystServerLicense;
            var allHardwareChannels = new List<SecChannel>();
            var allHardwareChannelsOnNetworkKey = new List<SecChannel>();
            var allReservedChannels = new List<SecChannel>();
            var allReservedChannelsOnNetworkKey = new List<SecChannel>();
            foreach (var item in _config.ChannelsBindings)
            {
                var channel = _config.ChannelsConfig.GetChannel(item.Key);
                var hardwareServerId = item.Value.ServerId;
                var reservedServerId = item.Value.ReservedServerId;

                if (hardwareServerId == _secServer.Id)
                {
                    allHardwareChannels.Add(channel);
                }

                if (_serverIdOnNetworkKey.Contains(hardwareServerId))
                {
                    allHardwareChannelsOnNetworkKey.Add(channel);
                }

                if (reservedServerId == _secServer.Id)
                {
                    allReservedChannels.Add(channel);
                }

                if (_serverIdOnNetworkKey.Contains(reservedServerId))
                {
                    allReservedChannelsOnNetworkKey.Add(channel);
                }
            }

            // Disabled channels are filtered out here, so only enabled channels reach the
            // factory's counts.
            var hardwareChannelsEnabled = allHardwareChannels.Where(channel => !channel.IsDisabled).ToList();
            var reservedChannelsEnabled = allReservedChannels.Where(channel => !channel.IsDisabled).ToList();
            var hardwareChannelsOnNetworkKeyEnabled =
                allHardwareChannelsOnNetworkKey.Where(channel => !channel.IsDisabled).ToList();
            var reservedChannelsOnNetworkKeyEnabled =
                allReservedChannelsOnNetworkKey.Where(channel => !channel.IsDisabled).ToList();

            var itemsFactory = new LicParamsItemsFactory(_secServer);
            var countedLicItems = itemsFactory.GetCountedLicElementsItems(hardwareChannelsEnabled,
                reservedChannelsEnabled, licParams, hardwareChannelsOnNetworkKeyEnabled,
                reservedChannelsOnNetworkKeyEnabled);
            var videoAnalyticsLicElements = itemsFactory.GetVideoAnaystLicElementsItems(hardwareChannelsEnabled,
                licParams, hardwareChannelsOnNetworkKeyEnabled);
            var uncountedLicElements = itemsFactory.GetUncountedLicElementsItems(licParams);

            foreach (var countedLicItem in countedLicItems)
            {
                AddOrUpdateLicParamItem(countedLicItem, CountedLicElements);
            }

            foreach (var videoAnaystLicElement in videoAnalyticsLicElements)
            {
                AddOrUpdateLicParamItem(videoAnaystLicElement, VideoAnalystLicElements);
            }

            foreach (var uncountedLicElement in uncountedLicElements)
            {
                AddOrUpdateLicParamItem(uncountedLicElement, UncountedLicElements);
            }

            // Additional modules share the uncounted collection, so a module whose option name
            // matches an uncounted row updates that row instead of adding a second one.
            var additionalModulesItems = itemsFactory.GetAdditionalModulesItems(licParams);
            foreach (var additionalModulesItem in additionalModulesItems)
            {
                AddOrUpdateLicParamItem(additionalModulesItem, UncountedLicElements);
            }
        }

        /// <summary>
        /// Matches rows by OptionName so a refresh updates the existing row objects in place. A new
        /// name is appended, and rows whose names no longer appear are never removed.
        /// </summary>
        private void AddOrUpdateLicParamItem(LicParamsItemVm licParamsItemVm,
            ObservableCollection<LicParamsItemVm> licParams)
        {
            var existingItem = licParams.FirstOrDefault(licParam => licParam.OptionName == licParamsItemVm.OptionName);
            if (existingItem != null)
            {
                existingItem.OptionValue = licParamsItemVm.OptionValue;
                existingItem.UsedByCurrentServer = licParamsItemVm.UsedByCurrentServer;
                existingItem.TotalUsedOnKey = licParamsItemVm.TotalUsedOnKey;

                // An empty usage count means the row has no count, so the exceeded flag is left as
                // it was.
                if (licParamsItemVm.UsedByCurrentServer == string.Empty)
                {
                    return;
                }

                // Exceeded when either this server's usage or the key total is above the licensed
                // value; for example, value 10, used 4, total 12 gives true. Non-numeric text
                // makes Convert.ToInt32 throw, while a null string converts to 0.
                existingItem.IsCountLicensesExceeded =
                    Convert.ToInt32(licParamsItemVm.UsedByCurrentServer) > Convert.ToInt32(licParamsItemVm.OptionValue) ||
                    Convert.ToInt32(licParamsItemVm.TotalUsedOnKey) > Convert.ToInt32(licParamsItemVm.OptionValue);
                return;
            }

            licParams.Add(licParamsItemVm);
        }

        private void TimerOnTick(object sender, EventArgs eventArgs)
        {
            KeyTooltipIsActive = false;
        }

        private void CopyLicenceToBuffer(object o)
        {
            System.Windows.Clipboard.SetText(KeyIdentificator);
            KeyTooltipIsActive = true;
            // Stopping and restarting makes the tooltip stay three seconds from the latest copy,
            // even on repeated clicks.
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// The wait dialog covers only the server state query and is closed before any message is
        /// shown.
        /// </summary>
        private async void UpdateSelectedServerLicense(object o)
        {
            _waitDialog.ShowAndRun(1, Strings.Configurator.ServersTab.CheckServerState, true, string.Empty);

            var serverState =
                await ServersOperationHelper.GetActualServerStateAsync(_secServer.Id, _configProvider, _config);

            _waitDialog.Close();

            // Each unusable state shows its own message and stops. Only a state that passes all
            // three checks and CanDoOperationRequiringRestart reaches the installer.
            if (serverState == ServerState.NotExist)
            {
                _userInteractiveService.ShowInfo(Strings.ConfigStorage.Errors.ServerMissingInConfigurationError);
                return;
            }

            if (serverState == ServerState.Unavailable)
            {
                _userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.ServerUnavailable);
                return;
            }

            if (serverState == ServerState.ConfigChanged)
            {
                _userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.NotActualConfiguration);
                return;
            }

            if (!_userInteractiveService.CanDoOperationRequiringRestart())
            {
                return;
            }

            var credentials = _configuratorServerInfo.Credentials.AuthInfo;
            var protocol = NetworkProtocolHelper.GetSupportedProtocol();
            var urls = _secServer.GetServerUrls(protocol);
            // The installer gets this server's URLs for the supported protocol together with the
            // configurator's stored credentials.
            var licenseInstallResult = LicenseInstallerConstructor.CreateAndStart(urls, credentials, protocol);

            if (licenseInstallResult != LicenseInstallResults.Ok)
            {
                return;
            }

            // After a successful install, the button stays disabled and the key id stays empty
            // until new data is set; subscribers are notified last.
            IsUpdateLicenseEnabled = false;
            KeyIdentificator = string.Empty;
            NewLicenseKeyWasInstalled?.Invoke();
        }

        private string ConstructNetworkLicenseIpString(string networkLicenseIp)
        {
            return networkLicenseIp == IPAddress.Loopback.ToString() ? networkLicenseIp + " (Local)" : networkLicenseIp;
        }

        #endregion
    }
}
