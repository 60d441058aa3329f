/*
 * Loads one remote server's settings into a tabbed WPF editor, lets the user change them, and
 * sends them back, while also driving NVR maintenance actions such as network setup, drive
 * formatting, firmware upload, log download, restarts and time sync. The constructor fetches
 * `ServerSettings` through a chain of blocking wait dialogs, then shows, hides or fills tabs
 * depending on the edition, its capabilities, platform-disabled features and whether the server is
 * a video analytics server. Check box and text handlers write directly into `_serverSettings`. A
 * snapshot `_serverSettingsCopy`, taken after loading and after each successful apply, is the
 * baseline that `CanBeClosedWithoutApplyingSettings` compares against before
 * `CloseServerSettingsEditor` closes the host window. Server calls go through `ReceiveObj`, which
 * shows the error and returns null, or through `ExecSrvCmd`, which returns an `Exception` or null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.Config;
using Gardalor.GUI;
using static Gardalor.PlatformDependent.PlatformInfo;
using Gardalor.Util;
using Configurator.TabServers.WatchdogSettings;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Themes;
using Localization.Strings;
using Microsoft.Win32;
using ServerSettingsEditorStrings = Localization.Strings.Configurator.ServerSettingsEditor;
using ConfiguratorMainStrings = Localization.Strings.Configurator.ConfiguratorMain;

namespace Configurator.TabServers
{
    using Common = Localization.Strings.Common;

    /// <summary>
    /// Окно для просмотра и редактирования настроек сервера
    /// </summary>
    public partial class ServerSettingsEditor
    {
        #region Поля
        /// <summary>
        /// Данные авторизации к серверу
        /// </summary>
        private ServerCredentials _credentials;
        /// <summary>
        /// `Credentials` is set once by the full constructor. `bApplyConfig_Click` later works on
        /// the same object through `_credentials`, but `_authInfo` is copied from it only once, so
        /// assigning a new value here does not change the auth data used by requests.
        /// </summary>
        public ServerCredentials Credentials { get { return _credentials; } set { _credentials = value; } }
        /// Состояние выбранного сервера, если он только реплицируется
        public bool? IsReplicationServer { get; set; } 
        /// <summary>
        /// Backing store for the header text. It defaults to "", and the full constructor sets it
        /// to the localized address label followed by the composed server URL.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ServerSettingsEditor), new PropertyMetadata(""));

        /// <summary>
        /// CLR wrapper over `TextProperty`, so XAML bindings and code share one value.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Assigned only in the constructor, from the server's answer. It stays null when that
        /// request fails, which is why the handlers below begin with a null check. Handlers edit
        /// this object in place, and `bApplyConfig_Click` sends it as a whole.
        /// </summary>
        private readonly ServerSettings _serverSettings;
        /// <summary>
        /// Настройки сервера
        /// </summary>
        public ServerSettings ServerSettings { get { return _serverSettings; } }

        /// <summary>
        /// Used to re-read the `SecServer` entry from `_commonConfig` whenever feature checks need
        /// it, rather than keeping one instance.
        /// </summary>
        private readonly Guid _serverId;

        /// <summary>
        /// Настройки сервера безнасколько отличаются от _serverSettings
        /// </summary>
        private ServerSettings _serverSettingsCopy;

        /// <summary>
        /// Настройки конфигуратора
        /// </summary>
        private readonly CommonConfig _commonConfig;

        /// <summary>
        /// Сервис взаимодействия с пользователем
        /// </summary>
        private readonly IUserInteractiveService _userInteractiveService;

        /// <summary>
        /// Адреса сервера
        /// </summary>
        private readonly ServerUrls _serverUrls;

        /// <summary>
        /// Клиент получения и передачи данных об аппаратуре (интерфейсы, диски)
        /// </summary>
        private readonly ServerHardwareInfoProvider _serverHardwareInfoProvider;

        /// <summary>
        /// Created only after settings load successfully. `bApplyConfig_Click` asks it to validate
        /// logical drives before anything is sent.
        /// </summary>
        private readonly ArchiveLocationSettingsVm _archiveLocationSettingsVm;

        /// <summary>
        /// Список сетевых адаптеров
        /// </summary>
        List<NetworkAdapterInfo> _adaptersList;

        /// <summary>
        /// Поле, в котором храним информацию об установленых жестких дисках
        /// </summary>
        private List<DriveHardware> _diveHardwaresList = null;

        /// <summary>
        /// Поле, в котором храним разделы выбранного диска
        /// </summary>
        private ObservableCollection<DrivePartition> _partitionsList = null;

        /// <summary>
        /// Таймер, транслирующий время сервера
        /// </summary>
        private DispatcherTimer _checkTimeTimer;

        /// <summary>
        /// Стартовое время, пришедшее с сервера
        /// </summary>
        private SetOrGetTimeRequest.McTimeStatus _startMcTime;
        /// <summary>
        /// Текущее время на момент запуска таймера _checkTimeTimer
        /// </summary>
        private DateTime _startUtcNow;

        #endregion
        /// <summary>
        /// Copied from `credentials.AuthInfo` in the constructor and passed to every request, so it
        /// must be set before any wait dialog runs.
        /// </summary>
        private readonly AuthInfo _authInfo;

        /// <summary>
        /// Builds only the XAML. With this constructor alone every field stays at its default, so
        /// `_serverSettings` is null and the guarded handlers return at once. The full constructor
        /// chains to it through `this()`.
        /// </summary>
        public ServerSettingsEditor()
        {
            InitializeComponent();
        }

        ~ServerSettingsEditor()
        {
            try
            {
                if (_checkTimeTimer != null)
                {
                    _checkTimeTimer.Start();
                    _checkTimeTimer = null;
                }
            }
            catch (Exception ex)
            {
                // A finalizer must not let an exception escape, because in .NET that ends the
                // process; the exception is only logged.
                LoggingUtils.LogException(ex, "nvrdxssdl");
            }
        }

        /// <summary>
        /// Окно для просмотра и редактирования настроек сервера
        /// </summary>
        /// <param name="serverId">Идентификатор сервера</param>
        /// <param name="isReplicationServer">Флаг, если сервер еще в процессе репликации</param>
        /// <param name="config">Общий конфиг</param>
        /// <param name="disabledFeaturesInfo"> Инфа о недоступных фичах </param>
        public ServerSettingsEditor(ServerCredentials credentials, bool? isReplicationServer, CommonConfig config, 
            DisabledFeaturesInfo disabledFeaturesInfo, Guid serverId,
            IUserInteractiveService userInteractiveService, ExternalSystemStorage externalSystemStorage) : this()
        {
			// Order matters here. `_authInfo` and `_serverUrls` must be set before the first wait
			// dialog, because every request lambda below captures them.
			Credentials = credentials;
            _authInfo = credentials.AuthInfo;
            _userInteractiveService = userInteractiveService;
            IsReplicationServer = isReplicationServer;
            _commonConfig = config;
            _serverId = serverId;
            // `configServer` feeds URL building and the archive view model. Later feature checks
            // re-read the entry by `_serverId`.
            var configServer = _commonConfig.GetServer(serverId);

	        _serverUrls = SecServerExtensions.GetServerUrls(configServer, credentials.NetworkProtocol);
	        var serverURL = _serverUrls.LocalUrl;
	        // The external part is appended after a slash only when present. For example,
	        // `LocalUrl` A with `ExternalUrl` B gives "A/B"; with an empty `ExternalUrl` the
	        // result is just A.
	        serverURL += !string.IsNullOrEmpty(_serverUrls.ExternalUrl) ? "/" + _serverUrls.ExternalUrl : "";
            Text = ServerSettingsEditorStrings.ServerAddress + serverURL;

            // One provider instance is reused for the drive listing, drive formatting and adapter
            // updates.
            _serverHardwareInfoProvider = new ServerHardwareInfoProvider(_serverUrls, _authInfo);
            // Each `WaitDialog` here is run and its `Result` read right after `Run`, so the
            // requests happen one after another in the order written.
            var waitDialog = new WaitDialog(
                this, 
                ConfiguratorMainStrings.ConnectingToServer,
                host => AnswerReceiver.GetAnswer(new ServerSettingsRequest(_serverUrls, _authInfo)));
            
            waitDialog.Run();
            // The `as` cast turns any answer that is not `ServerSettings` into null, which
            // triggers the early return below.
            _serverSettings = waitDialog.Result as ServerSettings;

            // In the debug configuration the other-settings panel is always hidden, whatever the
            // edition capabilities say.
            if (Process.IsDebugConfiguration())
            {
                OtherSettings.Visibility = Visibility.Collapsed;
            }


            // Leaving here skips everything below. `_archiveLocationSettingsVm`,
            // `_serverSettingsCopy`, the snapshot and the tab setup stay unset, and only the
            // null-guarded code paths remain usable.
            if (_serverSettings == null)
            {
                return;
            }

            MobileServerExtraSettings.Initialize(_serverSettings.GatewaySettings);
            // Saving the mobile panel replaces the whole `GatewaySettings` object. `ForbidGateway`
            // is then restored from the old object because the `CbAllowMobileClients` check box
            // owns that flag, and without this step the panel save would overwrite it.
            MobileServerExtraSettings.SettingsSaved += settings =>
            {
                var forbidGateway = _serverSettings.GatewaySettings.ForbidGateway;
                _serverSettings.GatewaySettings = settings;
                _serverSettings.GatewaySettings.ForbidGateway = forbidGateway;
            };

            // Only the `Nvr` and `General` editions get the NVR tab. Inside it, each capability
            // check hides or enables one panel independently.
            if (_serverSettings.BrirarelEdition != BrirarelEditions.Nvr && _serverSettings.BrirarelEdition != BrirarelEditions.General)
            {
                NvrSettingsTab.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (!BrirarelEditionCapabilities.IsSupportUpdate(_serverSettings.BrirarelEdition))
                {
                    NvrUpdatePanel.Visibility = Visibility.Collapsed;
                }
                if (!BrirarelEditionCapabilities.IsSupportNetworkInterfaces(_serverSettings.BrirarelEdition))
                {
                    NvrNetwrokPanel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Adapters are fetched here for the network panel. The multicast section
                    // further down reuses this list and refetches only if it is null or empty.
                    GetAdaptersListFromServer(serverURL, _authInfo);                    
                    UpdateNvrNetworkPanel();
                }

                if (!BrirarelEditionCapabilities.IsSupportDriveHadwareInfo(_serverSettings.BrirarelEdition))
                {
                    NvrDrivesHardwarePanel.Visibility = Visibility.Collapsed;
                }
                else
                {

                    // `GetAllDrivesInfo` takes no drive name, hence `string.Empty`. The formatting
                    // action later sends a real drive name.
                    waitDialog = new WaitDialog(
                        this, 
                        ServerSettingsEditorStrings.DrivesHardwareInfoRequest,
                        host => _serverHardwareInfoProvider.SetandgetDriveInfo(DriveHardwareRequest.SetDriveHardwaresAction.GetAllDrivesInfo, string.Empty));
                    waitDialog.Run();
                    // Any other answer becomes null, and `UpdateNvrDriveHardwares` then just
                    // leaves the drive list empty.
                    _diveHardwaresList = waitDialog.Result as List<DriveHardware>;
                    UpdateNvrDriveHardwares();
                }

                if (!BrirarelEditionCapabilities.IsSupportGetLogs(_serverSettings.BrirarelEdition))
                {
                    LogsServerStart.IsEnabled = false;
                }

                if (!BrirarelEditionCapabilities.IsSupportAdditionalSettings(_serverSettings.BrirarelEdition))
                {
                    OtherSettings.Visibility = Visibility.Collapsed;
                }

                if (!BrirarelEditionCapabilities.IsSupportSetTime(_serverSettings.BrirarelEdition))
                {
                    NvrTimePanel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    try
                    {   
                        // The time request is sent with the client's current UTC ticks. The
                        // answer's `UtcTicks` becomes the base for the running clock.
                        waitDialog = new WaitDialog(this, ServerSettingsEditorStrings.GetServerTimeRequest, 
                            host => ReceiveObj(new SetOrGetTimeRequest(_serverUrls, _authInfo,SetOrGetTimeRequest.SetOrGetTimeAction.Get,DateTime.UtcNow.Ticks)));
                    
                        waitDialog.Run();
                        _startMcTime = waitDialog.Result as SetOrGetTimeRequest.McTimeStatus;
                        // `_startUtcNow` is taken right after the answer arrives. `TimeTicks` adds
                        // the local time elapsed since then to the server's base. For example, a
                        // server time of 12:00:00 shows 12:00:05 five seconds later.
                        _startUtcNow = DateTime.UtcNow;

                        // The timer ticks once a second on the current dispatcher, so `TimeTicks`
                        // can touch the text boxes directly.
                        _checkTimeTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 1),
                            SDKCommon.DefaultPluginDispatcherPriority,
                            TimeTicks, Dispatcher.CurrentDispatcher);
                        _checkTimeTimer.Start();
                    }
                    catch (Exception ex)
                    {
                        // A failure here leaves the time panel visible but possibly without a
                        // running clock. The rest of the constructor still runs.
                        LoggingUtils.LogException(ex, "nvrdslslld");
                    }
                }
            }

            // This dialog is owned by whatever window is active rather than by `this`, unlike the
            // other requests.
            waitDialog = new WaitDialog(
                GUISDK.Helpers.AncestorHelper.FindActiveWindow(),
                ServerSettingsEditorStrings.DrivesInfoRequest,
                host => ReceiveObj(new DrivesInfoRequest(_serverUrls, _authInfo)));

            waitDialog.Run();
            // A failed or unexpected answer falls back to an empty list, so the archive view model
            // always receives a list.
            var driveInfoList = waitDialog.Result as List<ArchiveDriveInfo> ?? new List<ArchiveDriveInfo>();

            _archiveLocationSettingsVm = new ArchiveLocationSettingsVm(credentials, configServer, _serverSettings, driveInfoList, disabledFeaturesInfo);
            ArchiveLocationSettings.DataContext = _archiveLocationSettingsVm;


            if (IsReplicationServer == true)
            {
                waitDialog = new WaitDialog(
                    this, 
                    ServerSettingsEditorStrings.ReplicationInfoRequest,
                    host => (ReplicationInfo)ReceiveObj(new ReplicationInfoRequest(_serverUrls,null,_authInfo)));
                waitDialog.Run();
                ReplicationInfo repInfo = waitDialog.Result as ReplicationInfo;
                if (repInfo != null)
                {
                    // The tab becomes visible only if info arrives. If the answer is null its
                    // visibility is left as declared in XAML.
                    ReplicationTab.Visibility = Visibility.Visible;
                    UpdateReplicationStatus(repInfo);
                }
            }
            else
            {
                ReplicationTab.Visibility = Visibility.Collapsed;
            }

            waitDialog = new WaitDialog(
                this, 
                ServerSettingsEditorStrings.ServerInfoRequest,
                host => AnswerReceiver.GetAnswer(new ServerInfoRequest(_serverUrls)));
            
            waitDialog.Run();
            var serverInfo = waitDialog.Result as ServerInfo;

            try
            {
                if (serverInfo != null)
                {
                    var typeOfOs = OsNameProvider.GetNameOfOs(OsInfo.GetOsType());
                    // A default `Version` prints "0.0". A client update version equal to that is
                    // shown as an error, a version different from the server's is shown as a
                    // mismatch, and only an equal version is shown as OK.
                    if (string.Equals(serverInfo.ClientUpdateVersion, new Version().ToString()))
                    {
                        ClientUpdateAvailabilityStatus.Style = StyleDictionary.ErrorTextBlockStyle;
                        ClientUpdateAvailabilityStatus.Text = string.Format(ServerSettingsEditorStrings.ClientAutoUpdateAvailabilityStatusFail, typeOfOs);
                    }
                    else if (serverInfo.ClientUpdateVersion != serverInfo.ServerVersion)
                    {
                        ClientUpdateAvailabilityStatus.Style = StyleDictionary.ErrorTextBlockStyle;
                        ClientUpdateAvailabilityStatus.Text = string.Format(ServerSettingsEditorStrings.ClientAutoUpdateAvailabilityStatusVersionMismatch, typeOfOs, serverInfo.ClientUpdateVersion, serverInfo.ServerVersion);
                    }
                    else
                    {
                        ClientUpdateAvailabilityStatus.Foreground = StyleDictionary.DarkGrayBrush;
                        ClientUpdateAvailabilityStatus.Text = string.Format(ServerSettingsEditorStrings.ClientAutoUpdateAvailabilityStatusOK, typeOfOs, serverInfo.ClientUpdateVersion);
                    }

                    // A null flag from the server shows as unchecked.
                    ClientAutoUpdateEnabled.IsChecked = serverInfo.IsClientAutoUpdateEnabled ?? false;  
                }
            }
            catch (Exception ex)
            {
                LoggingUtils.LogException(ex);
            }
  

            #region RTSP server settings

            // The RTSP port is copied as text. `rtspPort_TextChanged` writes it back only when it
            // parses into the range 1 to 65535.
            tbRtspPort.Text = _serverSettings.RtspServerSettings.Port.ToString();
            cbRTSPEnabled.IsChecked = _serverSettings.RtspServerSettings.IsEnabled;
            cbRTSPMjpegEnabled.IsChecked = _serverSettings.RtspServerSettings.IsMjpegEnabled;

            #endregion

            #region ONVIF server settings

            OnvifServerEnabledCheckBox.IsChecked = _serverSettings.OnvifServerSettings.IsEnabled;
            // The ONVIF password box is filled with the stored plain password.
            // `bApplyConfig_Click` rebuilds `OnvifServerSettings` from this box and the check box.
            OnvifServerPasswordBox.Password = _serverSettings.OnvifServerSettings.PlainPassword;

            #endregion

            DortevikIntegrationEnabledCheckBox.IsChecked = _serverSettings.IsDortevikIntegrationEnabled;

            cbUpnpEnabled.IsChecked = _serverSettings.IsUseUpnp;

            cbMulticastEnable.IsChecked = _serverSettings.MulticastAllowed;
            // The interface combo is usable only while multicast is checked. The multicast check
            // box handlers keep this in step afterwards.
            cmbMulticastInterface.IsEnabled = cbMulticastEnable.IsChecked == true;
            // Refetches adapters only when the NVR network path above did not already load them,
            // or loaded none.
            if (_adaptersList == null || _adaptersList.Count == 0)
            {
                GetAdaptersListFromServer(serverURL, _authInfo);
            }
            // Preselects the adapter whose MAC matches the stored multicast interface, falling
            // back to the first adapter.
            FillComboBoxFromAdaptersList(cmbMulticastInterface, _serverSettings.MulticastInterfaceMacAddress);

            // The check box shows the inverse of `ForbidGateway`: checked means mobile clients are
            // allowed.
            CbAllowMobileClients.IsChecked = !_serverSettings.GatewaySettings.ForbidGateway;

            // The control's own `DataContext` is the events-save part of the settings, so XAML
            // bindings without their own context resolve against it.
            DataContext = _serverSettings.EventsSaveSettings;

            if (_serverSettings != null)
            {
                // `_serverSettings` is non-null here because of the early return above. The copy
                // is taken after loading and becomes the baseline for unsaved-change detection.
                _serverSettingsCopy = _serverSettings.Copy();
            }

            CreateWatchdogSettings(credentials);

            // The SSL tab appears only when the server reports a certificate.
            if (_serverSettings.SslCertificate == null)
            {
                SslCertificateSettingsTab.Visibility = Visibility.Collapsed;
            }
            else
            {
                var sslCertificateSettingsVm = new SslCertificateSettings.SslCertificateSettingsVm(_serverSettings);
                SslCertificateSettingsView.DataContext = sslCertificateSettingsVm;
            }

            // External system sync is offered for every edition except `DispatcherServer`.
            if (_serverSettings.BrirarelEdition != BrirarelEditions.DispatcherServer)
            {
                var externalSystemSyncSettingsVm = new ExternalSystemSync.ExternalSystemSyncSettingsVm(_serverSettings.ExternalSystemDataSynchronizationSettingsJsonString,
                    Credentials, externalSystemStorage);
                ExternalSystemSyncSettingsView.DataContext = externalSystemSyncSettingsVm;
            }
            else
            {
                ExternalSystemSyncTab.Visibility = Visibility.Collapsed;
            }

            // Platform-disabled features are applied first, and the video analytics restrictions
            // are applied after them. Because of this order the analytics list has the final say,
            // for example on `MulticastHelpButton`.
            DisableUnsupportedFeatures();

            // The server entry is re-read from `_commonConfig` by id rather than reusing
            // `configServer` from the start of the constructor.
            var configServerAfterLogging = _commonConfig.GetServer(_serverId);
            if (SecServerExtensions.IsVideoAnalyticsServer(configServerAfterLogging))
            {
                DisableVideoAnalyticsServerUnsupportedFeatures();
            }
        }

        #region Методы
        /// <summary>
        /// Returns true when nothing differs from the snapshot, or when the user confirms leaving
        /// anyway. Archive drives are compared first by count and then pairwise, in list order; for
        /// example, two lists of three with the second entries differing count as changed. Only if
        /// the drives match is the rest of the settings compared.
        /// </summary>
        public bool CanBeClosedWithoutApplyingSettings()
        {
            if (_serverSettings != null)
            {
                // Relies on `_serverSettingsCopy` being set. That holds whenever `_serverSettings`
                // is non-null after the constructor.
                bool isChanged = _serverSettings.archiveDrivesList.Count != _serverSettingsCopy.archiveDrivesList.Count;
                if (!isChanged)
                {
                    for (int i = 0; i < _serverSettings.archiveDrivesList.Count; i++)
                    {
                        isChanged = !EqualityHelper.AreObjectsTheSame(_serverSettings.archiveDrivesList[i], _serverSettingsCopy.archiveDrivesList[i]);
                        if (isChanged)
                        {
                            break;
                        }
                    }
                }
                if (!isChanged)
                {
                    var copyArchiveDriversList = _serverSettings.archiveDrivesList;
                    var arcCopyArchiveDrivesList = _serverSettingsCopy.archiveDrivesList;

                    // The drive lists are detached so the whole-object comparison covers only the
                    // remaining settings. They are put back on the next lines because both objects
                    // keep being used afterwards.
                    _serverSettings.archiveDrivesList = null;
                    _serverSettingsCopy.archiveDrivesList = null;

                    isChanged = !EqualityHelper.AreObjectsTheSame(_serverSettings, _serverSettingsCopy);

                    _serverSettings.archiveDrivesList = copyArchiveDriversList;
                    _serverSettingsCopy.archiveDrivesList = arcCopyArchiveDrivesList;
                }

                if (isChanged)
                {
                    return _userInteractiveService.GetUserConfirmation(ServerSettingsEditorStrings.ServerSettingsWasntApplied);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null on success and otherwise an `Exception`. Known server exception types are
        /// replaced by plain exceptions carrying localized messages. `ServerRequestErrorException`
        /// and `ServerRequestNetworkDiskUsedException` returned by `ExecuteCommand` keep their
        /// original instance in `res`, which lets `bApplyConfig_Click` recognize them by type.
        /// </summary>
        private Exception ExecSrvCmd(CommandRequest commandObj)
        {
            Exception res = null;
            try
            {
                res = AnswerReceiver.ExecuteCommand(commandObj);
                // A returned exception is rethrown so that the catch clauses below can classify
                // it.
                if (res != null)
                    throw res;
            }
            catch (ServerLicenseException)
            {
                res = new Exception(Common.MsgIncorrectLicense);
            }
            catch (ServerNotConfiguredException)
            {
                res = new Exception(Common.MsgNotConfigured);
            }
            catch (ServerNotAuthentificatedException)
            {
                res = new Exception(Common.MsgWrongAuthentificate);
            }
            catch (ServerAccessDeniedException)
            {
                res = new Exception(Common.MsgNotAuthorizated);
            }
            catch (ServerRequestErrorException)
            {
                // Валидная ситуация
            }
            catch (ServerRequestNetworkDiskUsedException)
            {
                // Валидная ситуация
            }
            catch (ServerConnectionException)
            {
                res = new Exception(Common.MsgServerUnavailable);
            }
            catch (ServerArchiveFilesCorrupted)
            {
                res = new Exception(Common.MsgArchiveFilesCorrupted);
            }
            catch (ServerIncorrectConfigException)
            {
                res = new Exception(Common.MsgIncorrectConfig);
            }
            catch (Exception)
            {
                // Any other failure is logged and reported as the server being unavailable.
                res = new Exception(Common.MsgServerUnavailable);
                LoggingUtils.LogException(res);
            }
            return res;
        }
        #endregion
        #region Обработчики событий

        #region Общие настройки сервера

        /// <summary>
        /// Applies all edits in one request. It validates drives, pulls the control-only values,
        /// saves the mobile and external sync panels into `_serverSettings`, and then sends. On
        /// failure it shows a message and keeps the editor open. On success it refreshes the
        /// snapshot and closes.
        /// </summary>
        private void bApplyConfig_Click(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            // When drive validation fails, nothing is sent and the editor stays open.
            var validatingResult = _archiveLocationSettingsVm.TryCheckLogicDrives();
            if (!validatingResult)
            {
                return;
            }

            // ONVIF and DORTEVIK values are read from the controls only here, since those controls
            // have no change handlers.
            var onvifServerEnabled = OnvifServerEnabledCheckBox.IsChecked.GetValueOrDefault();
            var onvifServerPassword = OnvifServerPasswordBox.Password;
            _serverSettings.OnvifServerSettings = new OnvifServerSettings(onvifServerEnabled, onvifServerPassword);
            _serverSettings.IsDortevikIntegrationEnabled = DortevikIntegrationEnabledCheckBox.IsChecked.GetValueOrDefault();
            
            // The mobile and external sync panels must be read before the request is built, so
            // that their values are part of what is sent.
            MobileServerExtraSettings.SaveSettings();
            _serverSettings.ExternalSystemDataSynchronizationSettingsJsonString = ExternalSystemSyncSettingsView.GetExternalSystemSyncSettings();
            // The enabled flag is derived from the same JSON string that was just stored. This
            // keeps the two fields consistent with each other.
            _serverSettings.IsExternalSystemDataSynchronizationEnabled = ExternalSystemSyncSettingsView.IsExternalSystemDataSynchronizationEnabled(_serverSettings.ExternalSystemDataSynchronizationSettingsJsonString);

            _credentials.CheckForAdminEmbeededCredentials();

            var waitDialog = new WaitDialog(this, ServerSettingsEditorStrings.ApplyServerSettingsRequest,
                host => ExecSrvCmd(new ApplyServerSettingsRequest(_serverUrls, _serverSettings, _authInfo)));

            waitDialog.Run();
            var result = waitDialog.Result;
            // Non-null means failure. Only the two exception types that `ExecSrvCmd` passes
            // through unchanged get a localized lead-in followed by the server's message.
            if (result != null)
            {
                LoggingUtils.LogError(String.Format("Could not apply server settings. \n{0}", result));
                var errText = "";
                if (result is ServerRequestErrorException)
                {
                    var ex = (ServerRequestErrorException)result;
                    errText = ServerSettingsEditorStrings.ApplyConfigFailed + "\n\n" + ex.Message;
                } 
                if (result is ServerRequestNetworkDiskUsedException)
                {
                    var ex = (ServerRequestNetworkDiskUsedException)result;
                    errText = ServerSettingsEditorStrings.ApplyConfigNetworkDiskWarning + "\n\n" + ex.Message;
                }
                _userInteractiveService.ShowInfo(errText);
                // After a failed apply, network drives are reset to the last applied values. Other
                // edits stay in place.
                _serverSettings.networkDrives = _serverSettingsCopy.networkDrives;
                return;
            }
            _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.ConfigIsApplied);
            // The snapshot is refreshed before closing, so `CanBeClosedWithoutApplyingSettings`
            // finds no difference and does not prompt.
            _serverSettingsCopy = _serverSettings.Copy();

            CloseServerSettingsEditor();
        }
        #endregion

        #region Реплика

        /// <summary>
        /// Обработка события нажатия кнопки Перезапустить репликацию
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Параметры события</param>
        private void ReplicationStart_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this, 
                ServerSettingsEditorStrings.ReplicationInfoRequest,
                host => ReceiveObj(
                    new ReplicationInfoRequest(_serverUrls, true, _authInfo)));

            waitDialog.Run();
            // Only a non-null answer refreshes the display. Errors were already shown by
            // `ReceiveObj`.
            ReplicationInfo repInfo = waitDialog.Result as ReplicationInfo;
            if (repInfo != null)
            {
                UpdateReplicationStatus(repInfo);
            }
        }

        /// <summary>
        /// Обработка события нажатия кнопки Остановить репликацию
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Параметры события</param>
        private void ReplicationStop_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this, 
                ServerSettingsEditorStrings.ReplicationInfoRequest,
                host => ReceiveObj(
                    new ReplicationInfoRequest(_serverUrls, false, _authInfo)));

            waitDialog.Run();
            // Same handling as the start button; only the request flag differs.
            ReplicationInfo repInfo = waitDialog.Result as ReplicationInfo;
            if (repInfo != null)
            {
                UpdateReplicationStatus(repInfo);
            }
        }

        /// <summary>
        /// Обработка события нажатия кнопки Обновить статус репликации
        /// </summary>
        /// <param name="sender">Кнопка</param>
        /// <param name="e">Параметры события</param>
        private void ReplicationRefresh_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this, 
                ServerSettingsEditorStrings.ReplicationInfoRequest,
                host => ReceiveObj(
                    new ReplicationInfoRequest(_serverUrls, null, _authInfo)));

            waitDialog.Run();
            // Refresh sends null, the same as the constructor's status query.
            ReplicationInfo repInfo = waitDialog.Result as ReplicationInfo;
            if (repInfo != null)
            {
                UpdateReplicationStatus(repInfo);
            }
        }

        /// <summary>
        /// Sends a request and returns the answer. On any exception it shows a matching message and
        /// returns null. Callers therefore treat null as failure and cast the result with `as`.
        /// </summary>
        private object ReceiveObj(ServerRequest requestObj)
        {
            object res = null;
            try
            {
                res = AnswerReceiver.ReceiveAnswer(requestObj);
            }
            catch (ServerLicenseException)
            {
                _userInteractiveService.ShowInfo(Common.MsgIncorrectLicense);
            }
            catch (ServerNotConfiguredException)
            {
                _userInteractiveService.ShowInfo(Common.MsgNotConfigured);
            }
            catch (ServerNotAuthentificatedException)
            {
                _userInteractiveService.ShowInfo(Common.MsgWrongAuthentificate);
            }
            catch (ServerAccessDeniedException)
            {
                _userInteractiveService.ShowInfo(Common.MsgNotAuthorizated);
            }
            catch (ServerRequestErrorException ex)
            {
                // For request errors, the server's own message is shown as it stands.
                _userInteractiveService.ShowInfo(ex.Message);
            }
            catch (ServerConnectionException)
            {
                _userInteractiveService.ShowInfo(Common.MsgServerUnavailable);
            }
            catch (ServerArchiveFilesCorrupted)
            {
                _userInteractiveService.ShowInfo(Common.MsgArchiveFilesCorrupted);
            }
            catch (ServerIncorrectConfigException)
            {
                _userInteractiveService.ShowInfo(Common.MsgIncorrectConfig);
            }
            catch (Exception e)
            {
                LoggingUtils.LogException(e);
                _userInteractiveService.ShowInfo(Common.MsgServerUnavailable);
            }
            return res;
        }

        /// <summary>
        /// Обновляет статус репликации на экране
        /// </summary>
        /// <param name="replicationInfo">информация о репликации</param>
        private void UpdateReplicationStatus(ReplicationInfo replicationInfo)
        {
            // Refreshes buttons and status text first, then rebuilds the bar chart from scratch. A
            // null argument changes nothing.
            if (replicationInfo != null)
            {
                var nowTime = DateTime.Now;

                // While manual replication is on, only Stop is enabled. Otherwise only Start is
                // enabled, and the text distinguishes an active schedule from fully deactivated
                // replication.
                if (replicationInfo.IsEnableManualReplication)
                {
                    ReplicationStart.IsEnabled = false;
                    ReplicationStop.IsEnabled = true;
                    RelicationStatusTxt.Text = ServerSettingsEditorStrings.ReplicationManualEnabled;
                }
                else
                {
                    ReplicationStart.IsEnabled = true;
                    ReplicationStop.IsEnabled = false;
                    if (replicationInfo.ReplicationSheduler != null && replicationInfo.ReplicationSheduler.IsActive)
                    {
                        RelicationStatusTxt.Text = ServerSettingsEditorStrings.ReplicationScheduleEnabled;
                    }
                    else
                    {
                        RelicationStatusTxt.Text = ServerSettingsEditorStrings.ReplicationDeactivated;
                    }
                }

                // Times not later than `Utc2000` are treated as absent and shown as empty text.
                if (replicationInfo.FirstReplicationFrameTime > DateTimeExtension.Utc2000)
                {
                    ReplicationFirstFrameTimeTxt.Text = replicationInfo.FirstReplicationFrameTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm:ss");
                }
                else
                {
                    ReplicationFirstFrameTimeTxt.Text = "";
                }

                if (replicationInfo.LastReplicationFrameTime > DateTimeExtension.Utc2000)
                {
                    ReplicationLastFrameTimeTxt.Text = replicationInfo.LastReplicationFrameTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm:ss");
                }
                else
                {
                    ReplicationLastFrameTimeTxt.Text = "";
                }

                if (replicationInfo.SaveSpeedMBytesPerSecond > 0)
                {
                    // Megabytes per second divided by 1024 and multiplied by 3600 gives gigabytes
                    // per hour. For example, 2 MB/s gives about 7.03.
                    ReplicationSpeedTxt.Text = String.Format("{0:0.00}", replicationInfo.SaveSpeedMBytesPerSecond / 1024 * 60 * 60); // ГБ/час
                }
                else
                {
                    ReplicationSpeedTxt.Text = "";
                }

                // Both panels are cleared on every call, so repeated refreshes do not stack rows.
                ReplicationGraphicsPanel.Children.Clear();
                ReplicationOtherServersGraphicsPanel.Children.Clear();

                if (replicationInfo.FirstReplicationFrameTime > DateTimeExtension.Utc2000 && replicationInfo.LastReplicationFrameTime > DateTimeExtension.Utc2000)
                {
                    var lineLength = 760d;
                    var lineHeight = 20d;
                    var lineDateTimeFormat = "dd MMMM yyyy HH:mm";

                    // The chart's left edge starts at the replica's first frame. The loop below
                    // moves it earlier if any source channel has older frames, so every bar shares
                    // one scale.
                    var minTime = replicationInfo.FirstReplicationFrameTime;
                    var maxTime = replicationInfo.LastReplicationFrameTime;

                    if (replicationInfo.ReplicationServerInfoMap != null)
                    {
                        foreach (KeyValuePair<Guid, Gardalor.Archiving.ArchiveServerInfo> kvp in replicationInfo.ReplicationServerInfoMap)
                        {
                            if (kvp.Value != null)
                            {
                                foreach (var channelInfo in kvp.Value.ChannelsInfo)
                                {
                                    if (channelInfo.FirstFrameTime.HasValue && minTime > channelInfo.FirstFrameTime.Value)
                                    {
                                        minTime = channelInfo.FirstFrameTime.Value;
                                    }
                                    if (channelInfo.LastFrameTime.HasValue && maxTime < channelInfo.LastFrameTime.Value)
                                    {
                                        maxTime = channelInfo.LastFrameTime.Value;
                                    }
                                }
                            }
                        }
                    }

                    ReplicationFirstFrameTime.Text = minTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                    ReplicationNowTime.Text = nowTime.ToString("dd MMMM yyyy HH:mm");

                    var replicaServerStackPanel = new StackPanel();
                    replicaServerStackPanel.Orientation = Orientation.Horizontal;
                    replicaServerStackPanel.Margin = new Thickness(0, 2, 0, 2);

                    var replicaTimeProgress = new TimeProgress();
                    replicaTimeProgress.Width = lineLength;
                    replicaTimeProgress.Height = lineHeight;
                    replicaTimeProgress.ToolTip = ServerSettingsEditorStrings.ReplicationProgressHint;
                    replicaTimeProgress.DateTimeFormat = lineDateTimeFormat;                    
                    // Every bar uses the same range, from `minTime` to the current local time.
                    // `SetProgress` then fills only the replica's own first-to-last span.
                    replicaTimeProgress.Init(minTime.ToLocalTime(), nowTime);
                    replicaTimeProgress.SetProgress(replicationInfo.FirstReplicationFrameTime.ToLocalTime(), replicationInfo.LastReplicationFrameTime.ToLocalTime());
                    replicaTimeProgress.ToolTip = replicaTimeProgress.ToolTip + Environment.NewLine +
                        ServerSettingsEditorStrings.FirstReplicationFrameTime + " " + replicationInfo.FirstReplicationFrameTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                    replicaTimeProgress.ToolTip = replicaTimeProgress.ToolTip + Environment.NewLine +
                        ServerSettingsEditorStrings.LastReplicationFrameTime + " " + replicationInfo.LastReplicationFrameTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                    // The depth is the replica span in days with one decimal. For example, a span
                    // of 252 hours shows 10.5.
                    replicaTimeProgress.ToolTip = replicaTimeProgress.ToolTip + Environment.NewLine +
                        ServerSettingsEditorStrings.ReplicationDepth + (replicationInfo.LastReplicationFrameTime - replicationInfo.FirstReplicationFrameTime).TotalDays.ToString("0.0");
                    replicaServerStackPanel.Children.Add(replicaTimeProgress);

                    try
                    {
                        var nameBlock = new TextBlock
                        {
                            VerticalAlignment = VerticalAlignment.Center,
                            TextAlignment = TextAlignment.Center,
                            Text = replicationInfo.ServerName,
                            Margin = new Thickness(4, 0, 0, 0)
                        };
                        replicaServerStackPanel.Children.Add(nameBlock);
                    }
                    catch (Exception ex)
                    {
                        LoggingUtils.LogException(ex);
                    }

                    ReplicationGraphicsPanel.Children.Add(replicaServerStackPanel);

                    if (replicationInfo.ReplicationServerInfoMap != null)
                    {
                        // One row is added per source server. The shared axis labels are
                        // reassigned on each pass with the same values.
                        foreach (KeyValuePair<Guid, Gardalor.Archiving.ArchiveServerInfo> kvp in replicationInfo.ReplicationServerInfoMap)
                        {
                            ReplicationOtherServersFirstFrameTime.Text = minTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                            ReplicationOtherServersNowTime.Text = nowTime.ToString("dd MMMM yyyy HH:mm");

                            // These two start values act as markers. If no channel moves both of
                            // them, the bar is left unfilled and gets no time lines in its
                            // tooltip.
                            DateTime minHostTime = DateTimeExtension.UtcNoTimeVal;
                            DateTime maxHostTime = DateTimeExtension.Utc2000;
                            if (kvp.Value != null)
                            {
                                foreach (var channelInfo in kvp.Value.ChannelsInfo)
                                {
                                    if (channelInfo.FirstFrameTime.HasValue && minHostTime > channelInfo.FirstFrameTime.Value)
                                    {
                                        minHostTime = channelInfo.FirstFrameTime.Value;
                                    }
                                    if (channelInfo.LastFrameTime.HasValue && maxHostTime < channelInfo.LastFrameTime.Value)
                                    {
                                        maxHostTime = channelInfo.LastFrameTime.Value;
                                    }
                                }
                            }

                            var serverStackPanel = new StackPanel();
                            serverStackPanel.Orientation = Orientation.Horizontal;
                            serverStackPanel.Margin = new Thickness(0, 2, 0, 2);

                            var serverTimeProgress = new TimeProgress();
                            serverTimeProgress.Width = lineLength;
                            serverTimeProgress.Height = lineHeight;
                            serverTimeProgress.FillBrush = Brushes.Gray;
                            serverTimeProgress.ToolTip = ServerSettingsEditorStrings.ReplicationTimeProgressHint;
                            serverTimeProgress.DateTimeFormat = lineDateTimeFormat;                            
                            serverTimeProgress.Init(minTime.ToLocalTime(), nowTime);
                            if (minHostTime != DateTimeExtension.UtcNoTimeVal && maxHostTime != DateTimeExtension.Utc2000)
                            {
                                serverTimeProgress.SetProgress(minHostTime.ToLocalTime(), maxHostTime.ToLocalTime());
                                serverTimeProgress.ToolTip = serverTimeProgress.ToolTip + Environment.NewLine +
                                    ServerSettingsEditorStrings.ServerArchiveFirstTime + " " + minHostTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                                serverTimeProgress.ToolTip = serverTimeProgress.ToolTip + Environment.NewLine +
                                    ServerSettingsEditorStrings.ServerArchiveLastTime + " " + maxHostTime.ToLocalTime().ToString("dd MMMM yyyy HH:mm");
                                serverTimeProgress.ToolTip = serverTimeProgress.ToolTip + Environment.NewLine +
                                    ServerSettingsEditorStrings.ServerArchiveDepth + " " + (maxHostTime - minHostTime).TotalDays.ToString("0.0");
                            }
                            serverStackPanel.Children.Add(serverTimeProgress);

                            try
                            {
                                var nameBlock = new TextBlock
                                {
                                    VerticalAlignment = VerticalAlignment.Center,
                                    TextAlignment = TextAlignment.Center
                                };
                                // A null entry means the source server did not report, so its row
                                // gets a red "unavailable" label instead of a name from the common
                                // config.
                                if (kvp.Value != null)
                                {
                                    SecServer arcServer = _commonConfig.GetServer(kvp.Key);
                                    nameBlock.Text = arcServer.Name;
                                }
                                else
                                {
                                    nameBlock.Foreground = Brushes.Red;
                                    nameBlock.Text = ServerSettingsEditorStrings.ServerUnavailable;
                                }

                                nameBlock.Margin = new Thickness(4, 0, 0, 0);
                                serverStackPanel.Children.Add(nameBlock);
                            }
                            catch (Exception ex)
                            {
                                LoggingUtils.LogException(ex);
                            }

                            ReplicationOtherServersGraphicsPanel.Children.Add(serverStackPanel);
                        }
                    }
                }
                else
                {
                    ReplicationFirstFrameTime.Text = "";
                    ReplicationNowTime.Text = "";
                }
            }
        }

        #endregion

        #region RTSP

        /// <summary>
        /// Only text that parses to 1–65535 updates the setting. For example, "70000" or "abc"
        /// leaves the previous valid port, and that port is what gets applied.
        /// </summary>
        private void rtspPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_serverSettings == null) return;
            int port;
            if (int.TryParse(tbRtspPort.Text, out port))
                if (port <= 65535 && port > 0)
                    _serverSettings.RtspServerSettings.Port = port;
        }

        private void cbRTSPEnabled_Checked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.RtspServerSettings.IsEnabled = true;
        }

        private void cbRTSPEnabled_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.RtspServerSettings.IsEnabled = false;
        }

        private void CbRTSPMjpegEnabled_OnChecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.RtspServerSettings.IsMjpegEnabled = true;
        }

        private void CbRTSPMjpegEnabled_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.RtspServerSettings.IsMjpegEnabled = false;
        }

        #endregion

        #region Обновление сервера

        /// <summary>
        /// Picks an update file to upload. `DispatcherServer` and `Nvr` editions get the "mcupdl"
        /// extension and all others "mcupdw", giving a filter such as label (.mcupdl)|*.mcupdl.
        /// </summary>
        private void UpdateServerArchiveSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            var saveFileDialog = new OpenFileDialog();

            if ((_serverSettings.BrirarelEdition == BrirarelEditions.DispatcherServer) ||
                (_serverSettings.BrirarelEdition == BrirarelEditions.Nvr))
            {
                saveFileDialog.DefaultExt = String.Format(".{0}", "mcupdl");
                saveFileDialog.Filter = String.Format("{0} (.{1})|*.{1}", ServerSettingsEditorStrings.UpdateFileDialogFilter, "mcupdl");
            }
            else
            {
                saveFileDialog.DefaultExt = String.Format(".{0}", "mcupdw");
                saveFileDialog.Filter = String.Format("{0} (.{1})|*.{1}", ServerSettingsEditorStrings.UpdateFileDialogFilter, "mcupdw");
            }

            var result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                UpdateServerArchiveBox.Text = saveFileDialog.FileName;
            } 
        }

        /// <summary>
        /// Uploads the chosen update file. The stream stays open for the whole upload because
        /// `dialog.Run` executes inside the using block. Any exception, including the zero-size
        /// check, ends in the transfer-error message.
        /// </summary>
        private void UpdateServerStart_Click(object sender, RoutedEventArgs e)
        {
            byte[] readArray;
            int readPortion;
            long fileSize;
            WaitDialog dialog;

            if (string.IsNullOrEmpty(UpdateServerArchiveBox.Text))
            {
                _userInteractiveService.ShowInfo(
                    ServerSettingsEditorStrings.UpdateFileWasntSelected);
                return;
            }

            try
            {
                // Packets are at most 1048576 bytes, that is 1024 × 1024.
                readPortion = 1048576;
                readArray = new byte[readPortion]; // 1мб

                using (FileStream fs = new FileStream(UpdateServerArchiveBox.Text, FileMode.Open, FileAccess.Read))
                {
                    fileSize = fs.Length;
                    if (fileSize < 1)
                        throw new Exception("The size of the update file is zero.");

                    var progressText = GetProgressText(0, fileSize);
                    // `dialog` is declared before the lambda and assigned before `Run`, so the
                    // lambda can pass the live dialog to `InstallUpdateOnNvr` for progress text.
                    dialog = null;
                    dialog = new WaitDialog(
                        this, 
                        progressText,
                        (host) =>
                        {
                            InstallUpdateOnNvr(fs, readArray, readPortion, fileSize, dialog);
                            return null;
                        });
                    dialog.Run();
                }
            }
            catch (Exception ex)
            {
                LoggingUtils.LogException(ex, "error while update nvr server");
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.UpdateTransferError);
            }
        }

        /// <summary>
        /// Sends the file in sequential packets, each carrying its byte offset, its data and
        /// first/last flags, and waits for each answer before reading on. A packet is last when the
        /// read returns less than a full chunk. A 2.5 MB file goes as 1 MB, 1 MB and 0.5 MB (last).
        /// An exact 2 MB file goes as 1 MB, 1 MB and then an empty last packet.
        /// </summary>
        private void InstallUpdateOnNvr(FileStream fs, byte[] readArray, Int32 readPortion, long fileSize, WaitDialog dialog)
        {
            long totalReaded = 0;
            bool first = true;
            bool last = false;

            while (!last)
            {
                // The offset is read before `Read` advances the stream, so it marks where this
                // packet's bytes begin.
                var requestObj = new InstallUpdateRequest(_serverUrls, _authInfo)
                {
                    BytesOffset = fs.Position
                };

                int readed = fs.Read(readArray, 0, readPortion);

                if (readed < readPortion)
                    last = true;
                if (readed <= 0)
                    readed = 0;

                // Copies only the bytes actually read, so a short final read does not resend stale
                // buffer contents.
                var readedArr = new byte[readed];
                Buffer.BlockCopy(readArray, 0, readedArr, 0, readed);

                requestObj.Bytes = readedArr;

                requestObj.IsFirstPacket = first;
                requestObj.IsLastPacket = last;
                if (first)
                    first = false;


                // Each packet has its own receiver, disposed after its answer. The progress text
                // is pushed through `Invoking.InvokeIfRequired` because it updates the dialog from
                // the transfer code.
                using (AnswerReceiver recv = new AnswerReceiver(requestObj))
                {
                    Object answer = recv.WaitAnswer();
                    totalReaded = totalReaded + readed;
                    Invoking.InvokeIfRequired(
                        () =>
                        {
                            var progressText = GetProgressText(totalReaded, fileSize);
                            if (dialog != null)
                            {
                                dialog.SetStatusText(progressText);
                            }
                        }
                        );
                    // Only `ServerTransferComplete` continues the loop. Any other answer shows an
                    // error and stops the upload partway.
                    if (answer is ServerTransferComplete)
                    {
                        // After the final packet is acknowledged the user is told, and the editor
                        // closes. The loop then ends because `last` is set.
                        if (last)
                        {
                            _userInteractiveService.ShowInfo(
                                ServerSettingsEditorStrings.UpdateTransferCompleted);
                            Invoking.InvokeIfRequired(CloseServerSettingsEditor);
                        }
                        continue;
                    }
                    else
                    {
                        _userInteractiveService.ShowInfo(
                            ServerSettingsEditorStrings.UpdateTransferError);
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Shows whole megabytes, truncated. For example, 1572864 bytes of 3145728 shows as 1 of 3.
        /// </summary>
        private string GetProgressText(Int64 totalReaded, Int64 fileSize)
        {
            return string.Format(ServerSettingsEditorStrings.FirmwareTransfer, totalReaded / 1024 / 1024, fileSize / 1024 / 1024);
        }
        #endregion

        #region Настройка сетевых интерфейсов

        /// <summary>
        /// Items are added in list order, so a combo index is also an index into `_adaptersList`.
        /// Selecting 0 triggers `networkInterfaceComboBox_SelectionChanged` for the first adapter.
        /// </summary>
        private void UpdateNvrNetworkPanel()
        {
            networkInterfaceComboBox.Items.Clear();
            if (_adaptersList != null && _adaptersList.Count > 0)
            {
                foreach (NetworkAdapterInfo adapter in _adaptersList)
                {
                    networkInterfaceComboBox.Items.Add(adapter.Description + " (" + adapter.ServiceName + ")");
                }

                networkInterfaceComboBox.SelectedIndex = 0;
            }
        }

        private void networkInterfaceComboBox_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            if (_adaptersList != null && _adaptersList.Count > 0 &&
                networkInterfaceComboBox.SelectedIndex >= 0 &&
                networkInterfaceComboBox.SelectedIndex < _adaptersList.Count)
            {
                NetworkAdapterInfo adapter = _adaptersList[networkInterfaceComboBox.SelectedIndex];

                // Resetting to -1 first makes the next assignment a real change even when the new
                // adapter uses the same mode. That change is what makes
                // `modifyMethdComboBox_SelectionChanged` refill the address boxes.
                modifyMethdComboBox.SelectedIndex = -1;
                if (adapter.IsDhcpEnabled == true)
                {
                    // Index 0 is DHCP and index 1 is static. `ApplyNetworkBtn_Click` relies on the
                    // same mapping.
                    modifyMethdComboBox.SelectedIndex = 0;
                }
                else
                {
                    modifyMethdComboBox.SelectedIndex = 1;
                }
            }
            else
            {
                // An invalid selection clears both combos, which in turn clears the address boxes.
                networkInterfaceComboBox.SelectedIndex = -1;
                modifyMethdComboBox.SelectedIndex = -1;
            }
        }

        private void modifyMethdComboBox_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            if (_adaptersList != null)
            {
                if (_adaptersList.Count > 0 &&
                    networkInterfaceComboBox.SelectedIndex >= 0 &&
                    networkInterfaceComboBox.SelectedIndex < _adaptersList.Count &&
                    modifyMethdComboBox.SelectedIndex >= 0)
                {
                    NetworkAdapterInfo adapter = _adaptersList[networkInterfaceComboBox.SelectedIndex];

                    // DHCP only locks the editable boxes; they are still filled with the
                    // configured values below.
                    if (modifyMethdComboBox.SelectedIndex == 0) //DHCP
                    {
                        ConfIpTextBox.IsEnabled = false;
                        ConfMaskTextBox.IsEnabled = false;
                        ConfDefGatewayTextBox.IsEnabled = false;
                        ConfDnsAdressTextBox.IsEnabled = false;
                    }
                    else
                    {
                        ConfIpTextBox.IsEnabled = true;
                        ConfMaskTextBox.IsEnabled = true;
                        ConfDefGatewayTextBox.IsEnabled = true;
                        ConfDnsAdressTextBox.IsEnabled = true;
                    }

                    // Only the first entry of each array is shown. The `Conf*` arrays fill the
                    // editable boxes, and the other arrays fill the second set of boxes beside
                    // them.
                    if (adapter.ConfIpAddresses != null && adapter.ConfIpAddresses.Length > 0)
                    {
                        ConfIpTextBox.Text = adapter.ConfIpAddresses[0];
                    }
                    else
                    {
                        ConfIpTextBox.Text = "";
                    }

                    if (adapter.ConfIpSubnets != null && adapter.ConfIpSubnets.Length > 0)
                    {
                        ConfMaskTextBox.Text = adapter.ConfIpSubnets[0];
                    }
                    else
                    {
                        ConfMaskTextBox.Text = "";
                    }

                    if (adapter.ConfDefaultIpGateways != null && adapter.ConfDefaultIpGateways.Length > 0)
                    {
                        ConfDefGatewayTextBox.Text = adapter.ConfDefaultIpGateways[0];
                    }
                    else
                    {
                        ConfDefGatewayTextBox.Text = "";
                    }

                    if (adapter.ConfDnsServers != null && adapter.ConfDnsServers.Length > 0)
                    {
                        ConfDnsAdressTextBox.Text = adapter.ConfDnsServers[0];
                    }
                    else
                    {
                        ConfDnsAdressTextBox.Text = "";
                    }
                    
                    if (adapter.IpAddresses != null && adapter.IpAddresses.Length > 0)
                    {
                        IpTextBox.Text = adapter.IpAddresses[0];
                    }
                    else
                    {
                        IpTextBox.Text = "";
                    }

                    if (adapter.IpSubnets != null && adapter.IpSubnets.Length > 0)
                    {
                        MaskTextBox.Text = adapter.IpSubnets[0];
                    }
                    else
                    {
                        MaskTextBox.Text = "";
                    }

                    if (adapter.DefaultIpGateways != null && adapter.DefaultIpGateways.Length > 0)
                    {
                        DefGatewayTextBox.Text = adapter.DefaultIpGateways[0];
                    }
                    else
                    {
                        DefGatewayTextBox.Text = "";
                    }

                    if (adapter.DnsServers != null && adapter.DnsServers.Length > 0)
                    {
                        DnsAdressTextBox.Text = adapter.DnsServers[0];
                    }
                    else
                    {
                        DnsAdressTextBox.Text = "";
                    }

                    if (adapter.MacAddress != null && adapter.MacAddress.Length > 0)
                    {
                        MacAdressTextBox.Text = adapter.MacAddress;
                    }
                    else
                    {
                        MacAdressTextBox.Text = "";
                    }

                }
                else
                {
                    modifyMethdComboBox.SelectedIndex = -1;
                    ConfIpTextBox.Text = "";
                    ConfMaskTextBox.Text = "";
                    ConfDefGatewayTextBox.Text = "";
                    ConfDnsAdressTextBox.Text = "";
                    IpTextBox.Text = "";
                    MaskTextBox.Text = "";
                    DefGatewayTextBox.Text = "";
                    DnsAdressTextBox.Text = "";
                    MacAdressTextBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Applies the edited adapter settings. In static mode the IP, mask and gateway must parse
        /// as `IPAddress`, while DNS is taken as typed. A parse failure or a declined confirmation
        /// returns without the final error message. A send counts as successful only when the
        /// dialog result is null, and success closes the editor.
        /// </summary>
        private void ApplyNetworkBtn_Click(object sender, RoutedEventArgs e)
        {
            bool needSave = false;
            if (_adaptersList != null && _adaptersList.Count > 0 &&
                networkInterfaceComboBox.SelectedIndex >= 0 &&
                networkInterfaceComboBox.SelectedIndex < _adaptersList.Count &&
                modifyMethdComboBox.SelectedIndex >= 0)
            {
                this.Cursor = Cursors.Wait;
                try
                {
                    NetworkAdapterInfo adapter = _adaptersList[networkInterfaceComboBox.SelectedIndex];
                    // Changes are written into the result of `Copy`, not into the entry shown in
                    // the list.
                    adapter = adapter.Copy();

                    IPAddress ipAddress;

                    if (modifyMethdComboBox.SelectedIndex == 0) //DHCP
                    {
                        adapter.IsDhcpEnabled = true;
                    }
                    else
                    {
                        adapter.IsDhcpEnabled = false;
                        if (IPAddress.TryParse(ConfIpTextBox.Text.Trim(), out ipAddress))
                        {
                            if (adapter.ConfIpAddresses != null && adapter.ConfIpAddresses.Length > 0)
                            {
                                adapter.ConfIpAddresses[0] = ConfIpTextBox.Text.Trim();
                            }
                            else
                            {
                                // A missing or empty array is replaced by a one-element array;
                                // otherwise only element 0 is overwritten.
                                adapter.ConfIpAddresses = new[] { ConfIpTextBox.Text.Trim() };
                            }
                        }
                        else
                        {
                            _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.WrongIpAddressInput);
                            return;
                        }
                        if (IPAddress.TryParse(ConfMaskTextBox.Text.Trim(), out ipAddress))
                        {
                            if (adapter.ConfIpSubnets != null && adapter.ConfIpSubnets.Length > 0)
                            {
                                adapter.ConfIpSubnets[0] = ConfMaskTextBox.Text.Trim();
                            }
                            else
                            {
                                adapter.ConfIpSubnets = new[] { ConfMaskTextBox.Text.Trim() };
                            }
                        }
                        else
                        {
                            _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.WrongAddressMaskInput);
                            return;
                        }
                        if (IPAddress.TryParse(ConfDefGatewayTextBox.Text.Trim(), out ipAddress))
                        {
                            if (adapter.ConfDefaultIpGateways != null && adapter.ConfDefaultIpGateways.Length > 0)
                            {
                                adapter.ConfDefaultIpGateways[0] = ConfDefGatewayTextBox.Text.Trim();
                            }
                            else
                            {
                                adapter.ConfDefaultIpGateways = new[] { ConfDefGatewayTextBox.Text.Trim() };
                            }
                        }
                        else
                        {
                            _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.WrongGatewayAdressInput);
                            return;
                        }
                        if (adapter.ConfDnsServers != null && adapter.ConfDnsServers.Length > 0)
                        {
                            adapter.ConfDnsServers[0] = ConfDnsAdressTextBox.Text.Trim();
                        }
                        else
                        {
                            adapter.ConfDnsServers = new string[] { ConfDnsAdressTextBox.Text.Trim() };
                        }
                    }

                    if (!_userInteractiveService.GetUserConfirmation(
                        ServerSettingsEditorStrings.ApplyIpNetworkSettings))
                    {
                        return;
                    }

                    try
                    {
                        var waitDialog = new WaitDialog(
                            this,
                            ConfiguratorMainStrings.ConnectingToServer,
                            host => _serverHardwareInfoProvider.SetAdapterInfo(adapter));
                        waitDialog.Run();

                        // Any non-null result, for example a returned error, leaves `needSave`
                        // false and leads to the error message below.
                        if (waitDialog.Result == null)
                        {
                            needSave = true;
                            _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NetworkSettingsHaveBeenApplied);
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggingUtils.LogException(ex);
                    }
                }
                catch (Exception error)
                {
                    LoggingUtils.LogException(error, "Error when receiving information about network adapters.");
                }
                finally
                {
                    // The wait cursor is restored in `finally`, so it also resets on the early
                    // validation returns.
                    this.Cursor = null;
                }

                if (needSave)
				{
					CloseServerSettingsEditor();
                }
                else
                {
                    _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NewNetworkInterfaceSettingsError);
                }
            }
        }

        private void NetworkRefreshButton_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this,
                ConfiguratorMainStrings.ConnectingToServer,
                host => ReceiveObj(
                    new GetNetworkAdaptersRequest(_serverUrls, _authInfo)));
            waitDialog.Run();
            // A failed request gives null, and `UpdateNvrNetworkPanel` then leaves the combo
            // empty.
            _adaptersList = waitDialog.Result as List<NetworkAdapterInfo>;

            UpdateNvrNetworkPanel();
        }
        #endregion

        #region Форматирование диска

        /// <summary>
        /// Items follow the order of `_diveHardwaresList`, so the combo index addresses that list
        /// directly.
        /// </summary>
        private void UpdateNvrDriveHardwares()
        {
            NvrPhysicalDrives.Items.Clear();
            if (_diveHardwaresList != null && _diveHardwaresList.Count > 0)
            {
                foreach (DriveHardware driveHardware in _diveHardwaresList)
                {
                    NvrPhysicalDrives.Items.Add(String.Format("{0} ({1})",driveHardware.Name, driveHardware.Description));
                }

                NvrPhysicalDrives.SelectedIndex = 0;
            }
        }

        private void NvrPhysicalDrives_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_diveHardwaresList != null && _diveHardwaresList.Count > 0 &&
                NvrPhysicalDrives.SelectedIndex >= 0 && NvrPhysicalDrives.SelectedIndex < _diveHardwaresList.Count)
            {
                DriveHardware driveHardware = _diveHardwaresList[NvrPhysicalDrives.SelectedIndex];

                if (driveHardware != null && driveHardware.Partitions != null && driveHardware.Partitions.Count > 0)
                {
                    // Partitions of the selected drive go into a fresh collection bound to the
                    // logical-drive list. A drive without partitions shows an empty list.
                    _partitionsList = new ObservableCollection<DrivePartition>(driveHardware.Partitions);
                    NvrLogicDrives.ItemsSource = _partitionsList;
                }
                else
                {
                    NvrLogicDrives.ItemsSource = null;
                }
            }
            else
            {
                NvrPhysicalDrives.SelectedIndex = -1;
                NvrLogicDrives.ItemsSource = null;
            }
        }

        /// <summary>
        /// Formats the selected physical drive. It refuses if any partition is a boot partition, or
        /// is mounted where the applied archive settings keep a database. On success the new drive
        /// list replaces the old one and the editor closes.
        /// </summary>
        private void NvrFormatDrive_Click(object sender, RoutedEventArgs e)
        {
            if (_diveHardwaresList != null && _diveHardwaresList.Count > 0 &&
                NvrPhysicalDrives.SelectedIndex >= 0 && NvrPhysicalDrives.SelectedIndex < _diveHardwaresList.Count)
            {
                DriveHardware formattedDrive = _diveHardwaresList[NvrPhysicalDrives.SelectedIndex];

                foreach (DrivePartition partition in formattedDrive.Partitions)
                {
                    if (partition.IsBoot)
                    {
                        _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NVRWrongPartitionForFormat);
                        return;
                    }

                    // Checks the snapshot, meaning the last applied settings, not unsaved edits.
                    // Names are compared upper-cased, both directly and after
                    // `GetCorrectDriveName`. A partition with no matching archive entry counts as
                    // not in use.
                    var driveInUseByMc = _serverSettingsCopy.archiveDrivesList
                        .FirstOrDefault(driveSettings =>
                        {
                            string arcSettingsDriveName = driveSettings.DriveName.ToUpperInvariant();
                            string hddPartitionDriveName = partition.Mountpoint.ToUpperInvariant();
                            return arcSettingsDriveName == hddPartitionDriveName ||
                                Gardalor.Util.PathUtils.GetCorrectDriveName(arcSettingsDriveName) ==
                                Gardalor.Util.PathUtils.GetCorrectDriveName(hddPartitionDriveName);
                        })?.EnableDatabaseOnDrive ?? false;

                    if (driveInUseByMc)
                    {
                        _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NvrDIskInUseByMcFormatError);
                        return;
                    }
                }

                var waitDialog = new WaitDialog(
                    this,
                    ConfiguratorMainStrings.ConnectingToServer,
                    host => _serverHardwareInfoProvider.SetandgetDriveInfo(
                        DriveHardwareRequest.SetDriveHardwaresAction.FormatPhysicalDrive,
                        formattedDrive.Name));
                waitDialog.Run();

                var result = waitDialog.Result;
                // Success is recognized only by getting a drive list back; any other result shows
                // the format error.
                if (result is List<DriveHardware>)
                {
                    var formattedDrivesList = result as List<DriveHardware>;
                    _diveHardwaresList = formattedDrivesList;
                    UpdateNvrDriveHardwares();
                    _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NVRDriveFormatSuccess);
					CloseServerSettingsEditor();
                    return;
                }
                else
                {
                    _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NVRDriveFormatError);
                }
            }
            else
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.NVRDriveNotSelected);
            }

        }

        #endregion

        #region  Другие настройки
        /// <summary>
        /// Restarts the server service. `AnswerReceiver.ExecuteCommand` yields an `Exception` on
        /// failure, so any other result, including null, counts as success and closes the editor.
        /// </summary>
        private void RestartServiceBtn_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this,
                ConfiguratorMainStrings.ConnectingToServer,
                host => AnswerReceiver.ExecuteCommand(new NvrCommandsRequest(_serverUrls, _authInfo, NvrCommandsRequest.CommandType.ServerRestart)));
            waitDialog.Run();

            if (!(waitDialog.Result is Exception))
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.ServerResetRequestSuccess);
				CloseServerSettingsEditor();
            }
            else
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.ServerResetRequestFailed);
            }
        }

        /// <summary>
        /// Same pattern as the service restart, but it asks for a restart of the whole computer.
        /// </summary>
        private void RestartComputerBtn_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this,
                ConfiguratorMainStrings.ConnectingToServer,
                host => AnswerReceiver.ExecuteCommand(new NvrCommandsRequest(_serverUrls, _authInfo, NvrCommandsRequest.CommandType.ComputerRestart)));
            waitDialog.Run();

            if (!(waitDialog.Result is Exception))
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.ComputerResetRequestSuccess);
				CloseServerSettingsEditor();
            }
            else
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.ComputerResetRequestFailed);
            }
        }

        /// <summary>
        /// Downloads all server logs into a zip file chosen by the user. Packets are appended in
        /// the order received until one is marked last, and only that sets success. If the first
        /// answer is null the file is never created. If answers stop before the last packet, the
        /// partial file stays and an error is shown.
        /// </summary>
        private void LogsServerStart_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Title = ServerSettingsEditorStrings.LogsArchiveSaveDialogTitle,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = "BrirarelLogs",
                DefaultExt = ".zip",
                Filter = ServerSettingsEditorStrings.LogsArchiveSaveDialogFilter + " (.zip)|*.zip"
            };

            var result = saveFileDialog.ShowDialog();
            if (result != true)
            {
                return;
            }

            var logsDownloadSuccessful = false;

            WaitDialog dialog;
            try
            {
                // The counter is captured by the lambda and updated per packet, so the status
                // shows saved kilobytes, truncated.
                long totalBytesSaved = 0;
                var progressText = String.Format(ServerSettingsEditorStrings.DownloadingErrorLogs, totalBytesSaved / 1024);
                dialog = new WaitDialog(this, progressText, (host) =>
                {
                    using (AnswerReceiver recv = new AnswerReceiver(
                                                    new GetLogsRequest(_serverUrls, _authInfo, type: GetLogsRequest.LogsType.All)))
                    {
                        Object answer = recv.WaitAnswer();
                        if (null == answer)
                            return null;

                        using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.ReadWrite))
                        {
                            while (answer != null)
                            {
                                if (answer is GetLogsRequest.Packet)
                                {
                                    var answerPacket = (answer as GetLogsRequest.Packet);
                                    if (answerPacket.bytes != null)
                                    {
                                        totalBytesSaved = totalBytesSaved + answerPacket.bytes.Length;
                                        progressText = String.Format(ServerSettingsEditorStrings.DownloadingErrorLogs, totalBytesSaved / 1024);
                                        host.SetStatusText(progressText);
                                        fs.Write(answerPacket.bytes, 0, answerPacket.bytes.Length);
                                    }
                                    if (answerPacket.isLast)
                                    {
                                        logsDownloadSuccessful = true;
                                        break;
                                    }
                                }
                                // A status answer announcing that archiving succeeded only changes
                                // the status text; the loop keeps waiting for packets.
                                if ((answer is GetLogsRequest.Status) && (GetLogsRequest.Status)answer == GetLogsRequest.Status.AllFilesArchivingSuccess)
                                {
                                    host.SetStatusText(ServerSettingsEditorStrings.ArchivingLogsProcess);
                                }
                                answer = recv.WaitAnswer();
                            }
                        }
                    }
                    return null;
                });
                dialog.Run();
            }
            catch (Exception ex)
            {
                LoggingUtils.LogException(ex, "Error occured while downloading logs from server");
            }


            if (logsDownloadSuccessful)
            {
                if (_userInteractiveService.GetUserConfirmation(
                        ServerSettingsEditorStrings.LogsDownloadRequestSuccess))
                {
                    // After confirmation, opens the folder that contains the saved file.
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }
            else
            {
                _userInteractiveService.ShowInfo(ServerSettingsEditorStrings.LogDownloadRequestError);
            }
        }
        #endregion

        #region Настройка времени
        // обновление отображаемого времени сервера и локального времени
        private void TimeTicks(object sender, EventArgs e)
        {
            try
            {
                var currentUtcTime = DateTime.UtcNow;
                RemoteTimeBox.Text = _startMcTime == null ? "" : new DateTime(_startMcTime.UtcTicks, DateTimeKind.Utc).AddTicks((currentUtcTime - _startUtcNow).Ticks).ToLocalTime().ToString(DateTimeFactory.DateTimeFactoryTimeFormat);
                LocalTimeBox.Text = currentUtcTime.ToLocalTime().ToString(DateTimeFactory.DateTimeFactoryTimeFormat);
            }
            catch (Exception ex)
            {
                LoggingUtils.LogException(ex, "nvrsdolsososdo");
            }
        }

        /// <summary>
        /// Asks the server to sync its OS time, sending the client's UTC ticks. The answer resets
        /// `_startMcTime` and `_startUtcNow`, so the clock restarts from the new server time.
        /// </summary>
        private void TimeSyncBtn_Click(object sender, RoutedEventArgs e)
        {
            var waitDialog = new WaitDialog(
                this,
                ServerSettingsEditorStrings.GetNetworkAdaptersRequest,
                host => ReceiveObj(new SetOrGetTimeRequest(_serverUrls, _authInfo, SetOrGetTimeRequest.SetOrGetTimeAction.SyncOSTimeWithBriraRel, DateTime.UtcNow.Ticks)));
            waitDialog.Run();
            _startMcTime = waitDialog.Result as SetOrGetTimeRequest.McTimeStatus;
            _startUtcNow = DateTime.UtcNow;
        }
        #endregion

        #region UPNP
        private void cbUpnpEnabled_Checked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.IsUseUpnp = true;
        }

        private void cbUpnpEnabled_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.IsUseUpnp = false;
        }
        #endregion

        #region Клиента обновление

        private void ClientAutoUpdateEnabled_OnClick(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            // The flag is stored in the settings and sent on apply. The check box itself was
            // filled from `ServerInfo`, not from these settings.
            _serverSettings.IsClientAutoUpdateEnabled = ClientAutoUpdateEnabled.IsChecked.GetValueOrDefault();
        }
        #endregion

        #region Multicast

        private void cbMulticastEnable_Checked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.MulticastAllowed = true;
            // Turning multicast on or off also enables or disables the interface combo.
            cmbMulticastInterface.IsEnabled = true;
        }

        private void cbMulticastEnable_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.MulticastAllowed = false;
            cmbMulticastInterface.IsEnabled = false;
        }

        /// <summary>
        /// The index maps into `_adaptersList` because `FillComboBoxFromAdaptersList` adds one item
        /// per adapter, in order. The adapter's MAC is what gets stored.
        /// </summary>
        private void cmbMulticastInterface_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbMulticastInterface.SelectedIndex >= 0)
            {
                _serverSettings.MulticastInterfaceMacAddress = _adaptersList[cmbMulticastInterface.SelectedIndex].MacAddress;
            }
        }

        /// <summary>
        /// Stores the adapter list, or null if the request failed or returned something else. The
        /// `_serverUrls` field is used for the request.
        /// </summary>
        private void GetAdaptersListFromServer(string serverUrl, AuthInfo authInfo)
        {
            var waitDialog = new WaitDialog(
                this,
                ServerSettingsEditorStrings.GetNetworkAdapters,
                host => ReceiveObj(
                    new GetNetworkAdaptersRequest(_serverUrls, authInfo)));
            waitDialog.Run();
            _adaptersList = waitDialog.Result as List<NetworkAdapterInfo>;
        }

        /// <summary>
        /// Fills the combo with one item per adapter and selects one. An empty MAC selects the
        /// first item, a matching MAC selects that adapter (for example, a match on the third
        /// adapter gives index 2), and an unknown MAC falls back to the first item.
        /// </summary>
        private void FillComboBoxFromAdaptersList(ComboBox comboBox, string selectedMacAddress = "")
        {
            comboBox.Items.Clear();
            if (_adaptersList != null && _adaptersList.Count > 0)
            {
                foreach (var adapter in _adaptersList)
                {
                    comboBox.Items.Add(adapter.Description + " (" + adapter.ServiceName + ")");
                }

                if (string.IsNullOrEmpty(selectedMacAddress))
                {
                    comboBox.SelectedIndex = 0;
                }
                else
                {
                    var selectedAdapter = _adaptersList.FirstOrDefault(x => string.Equals(x.MacAddress, selectedMacAddress));
                    if (selectedAdapter != null)
                    {
                        comboBox.SelectedIndex = _adaptersList.IndexOf(selectedAdapter);
                    }
                    // After `Items.Clear` the index is -1, so an unmatched MAC is caught here.
                    if (comboBox.SelectedIndex < 0)
                    {
                        comboBox.SelectedIndex = 0;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Closes the hosting `ServerSettingsWindow`, but only after the unsaved-change check
        /// passes. If the control is not inside such a window, nothing closes.
        /// </summary>
        private void CloseServerSettingsEditor()
        {
            if (!CanBeClosedWithoutApplyingSettings())
            {
                return;
            }
            var serverSettingsWindow = GUISDK.Helpers.AncestorHelper.FindAncestor<ServerSettingsWindow>(this);
            serverSettingsWindow?.Close();
        }

        #endregion

        private void cbAllowMobileClients_Checked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            // Inverse mapping: checking "allow mobile clients" clears `ForbidGateway`. The
            // constructor's `SettingsSaved` handler preserves this flag.
            _serverSettings.GatewaySettings.ForbidGateway = false;
        }

        private void cbAllowMobileClients_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_serverSettings == null) return;
            _serverSettings.GatewaySettings.ForbidGateway = true;
        }

        /// <summary>
        /// Hides or disables controls for each feature the platform reports as disabled for this
        /// server. The Dortevik check box visibility is then set from the licence alone.
        /// </summary>
        private void DisableUnsupportedFeatures()
        {
            var configServer = _commonConfig.GetServer(_serverId);

            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.DortevikIntegration, configServer))
            {
                OtherSettings.Visibility = Visibility.Collapsed;
            }

            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.Multicast, configServer))
            {
                cbMulticastEnable.IsEnabled = false;
                // Multicast stays visible but cannot be enabled, and the help button appears next
                // to it.
                MulticastHelpButton.Visibility = Visibility.Visible;
            }

            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.Watchdog, configServer))
            {
                WatchdogSettingsTab.Visibility = Visibility.Collapsed;
            }

            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.OnvifServer, configServer))
            {
                OnvifServerEnabledCheckBox.IsEnabled = false;
                OnvifHelpButton.IsEnabled = true;
                OnvifHelpButton.HelpText = ServerSettingsEditorStrings.OnLinuxDisabledTooltip;
            }

            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.ExternalSystemSync, configServer))
            {
                ExternalSystemSyncTab.Visibility = Visibility.Collapsed;
            }

            // DORTEVIK checkbox visibility follows only the licence flag.
            DortevikIntegrationEnabledCheckBox.Visibility = configServer.LicParams.DortevikIntegration ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Collapses everything a video analytics server does not use. Because
        /// `MulticastHelpButton` is set visible and then collapsed, it ends up collapsed.
        /// </summary>
        private void DisableVideoAnalyticsServerUnsupportedFeatures()
        {
            OtherSettings.Visibility = Visibility.Collapsed;
            OtherSettings.Visibility = Visibility.Collapsed;
            MulticastHelpButton.Visibility = Visibility.Visible;
            ExternalSystemSyncTab.Visibility = Visibility.Collapsed;
            DortevikIntegrationEnabledCheckBox.Visibility = Visibility.Collapsed;
            ArchiveOptionsTab.Visibility = Visibility.Collapsed;
            cbRTSPEnabled.Visibility = Visibility.Collapsed;
            OnvifServer.Visibility = Visibility.Collapsed;
            RTSPSetting.Visibility = Visibility.Collapsed;
            OnvifServerSetting.Visibility = Visibility.Collapsed;
            cbMulticastEnable.Visibility = Visibility.Collapsed;
            cmbMulticastInterface.Visibility = Visibility.Collapsed;
            MulticastHelpButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds the watchdog view model unless the platform disables watchdog; in that case
        /// `DisableUnsupportedFeatures` also hides the tab. It runs after the snapshot is taken and
        /// shares `_serverSettings` with the rest of the editor.
        /// </summary>
        private void CreateWatchdogSettings(ServerCredentials credentials)
        {
            var configServer = _commonConfig.GetServer(_serverId);
            if (PlatformDisabledFeatureChecker.IsFeatureDisabled(PlatformDisabledFeatures.Watchdog, configServer))
            {
                return;
            }

            var watchdogSettingsModel = new WatchdogSettingsModel(new WatchdogRequestsFactory(credentials, _authInfo));
            var watchdogSettingsVm = new WatchdogSettingsVm(_serverSettings, watchdogSettingsModel, _userInteractiveService);
            WatchdogSettingsView.DataContext = watchdogSettingsVm;
        }
    }
}
