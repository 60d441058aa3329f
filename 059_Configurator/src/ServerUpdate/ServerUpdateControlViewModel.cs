/*
 * Backs the view that shows the overall update status of a set of servers, and runs the per-server
 * download, install, interrupt and revert commands plus the upload-or-cancel of an update packet.
 * CurrentUpdateStatus is the shared state, refreshed three ways: by a four-second DispatcherTimer
 * once Start has run, by the model's UpdateStatusChanged event, and by the server command handlers
 * when they finish. Each server command takes the server's Guid as its parameter and looks the
 * server up in the current status. Where needed it asks the user through
 * IServerUpdateUserResponse, then awaits the model call. Errors from the model calls are logged
 * rather than rethrown, so a failed command leaves the view running.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Gardalor;
using Gardalor.ServerUpdate;
using Gardalor.ServerUpdate.Exceptions;
using Common;
using GUISDK.Helpers;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Class represents an overall servers update control.
    /// Shows update status for each server and is allowed 
    /// to set / download / install / cancel update operations.
    /// </summary>
    internal class ServerUpdateControlViewModel : BaseViewModel, IDisposable
    {
        #region Private Fields

        private readonly IMcLogger _logger;

        private readonly IServersUpdateModel _serverUpdateModel;
        private readonly IServerUpdateUserResponse _serverUpdateUserResponse;

        /// <summary>
        /// Compared with a command's server id to decide whether a revert targets the storage
        /// server, which adds a confirmation and the StorageServerReverting event.
        /// </summary>
        private readonly Guid _storageId;

        /// <summary>
        /// Polls the model for status; it is created in the constructor but only ticks between
        /// Start and Stop or Dispose.
        /// </summary>
        private readonly DispatcherTimer _updateStatusTimer;
        #endregion

        #region Events

        /// <summary>
        /// Raised after a revert of the storage server completes, when that server is not the
        /// current one, carrying the ServerInfo fetched before the undo.
        /// </summary>
        public event Action<Gardalor.ClientServer.ServerInfo> StorageServerReverting; 

        #endregion

        #region Properties
        
        /// <summary>
        /// Written by the timer, the model event and the command handlers, and read by
        /// GetServerUpdateInfo, OnUpdatePacketCommand and OnClosing to choose what to do, so those
        /// decisions rest on the last written snapshot.
        /// </summary>
        public OverallUpdateStatus CurrentUpdateStatus
        {
            get { return NotifyPropertyGet(() => CurrentUpdateStatus); }
            private set { NotifyPropertySet(() => CurrentUpdateStatus, value); }
        }

        /// <summary>
        /// Starts as true from the constructor; the view can change it through its public setter.
        /// </summary>
        public bool SendClientUpdatePacket
        {
            get { return NotifyPropertyGet(() => SendClientUpdatePacket); }
            set { NotifyPropertySet(() => SendClientUpdatePacket, value); }
        }

        public bool IsServerVersionLessConfiguratorVersion
        {
            get { return NotifyPropertyGet(() => IsServerVersionLessConfiguratorVersion); }
            set { NotifyPropertySet(() => IsServerVersionLessConfiguratorVersion, value); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Toggles between upload and cancel by the current upload state; the other four commands
        /// expect the server's Guid as their parameter.
        /// </summary>
        public ICommand UpdatePacketCommand { get; }

        public ICommand DownloadUpdateToServerCommand { get; }

        public ICommand InstallUpdateToServerCommand { get; }

        public ICommand BreakCommandToServerCommand { get; }

        public ICommand RevertUpdateToServerCommand { get; }

        #endregion

        #region Constructor
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="serverUpdateModel">Model for update servers</param>
        /// <param name="serverUpdateUserResponse">User interaction container for the update mechanism</param>
        /// <param name="storageId"></param>
        /// <exception cref="ArgumentNullException">
        /// If the argument serverUpdateModel is null,
        /// or the argument <paramref name=" serverUpdateUserResponse"/> is null.
        /// </exception>
        public ServerUpdateControlViewModel(IServersUpdateModel serverUpdateModel, IServerUpdateUserResponse serverUpdateUserResponse, Guid storageId)
        {
            _logger = LogUtility.GetLogger("ServerUpdate");

            if (serverUpdateModel == null)
            {
                throw new ArgumentNullException(nameof(serverUpdateModel));
            }
            if (serverUpdateUserResponse == null)
            {
                throw new ArgumentNullException(nameof(serverUpdateUserResponse));
            }
            
            SendClientUpdatePacket = true;

            _serverUpdateModel = serverUpdateModel;
            _serverUpdateUserResponse = serverUpdateUserResponse;
            _storageId = storageId;

            // Four-second polling interval; the timer's Dispatcher belongs to the thread that
            // builds this object, and the model event handler uses that same dispatcher to marshal
            // its updates.
            _updateStatusTimer = new DispatcherTimer(SDKCommon.DefaultPluginDispatcherPriority) { Interval = TimeSpan.FromSeconds(4) };
            _updateStatusTimer.Tick += UpdateStatusTimerOnTick;

            // Read synchronously so bindings and GetServerUpdateInfo have data before the first
            // tick or model event.
            CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
            // Evaluated once here, and the plain auto-property below raises no change
            // notification, so the value does not follow later model changes.
            if (serverUpdateModel.IsAnyServerSupportAutoUpdate())
            {
                IsAnyServerSupportAutoUpdate = true;
            }
            UpdatePacketCommand = new Gardalor.GUI.RelayCommand(OnUpdatePacketCommand);
            DownloadUpdateToServerCommand = new Gardalor.GUI.RelayCommand(OnDownloadUpdateToServerCommand);
            InstallUpdateToServerCommand = new Gardalor.GUI.RelayCommand(OnInstallUpdateToServerCommand);
            BreakCommandToServerCommand = new Gardalor.GUI.RelayCommand(OnBreakCommandToServerCommand);
            RevertUpdateToServerCommand = new Gardalor.GUI.RelayCommand(OnRevertUpdateToServerCommand);
            _serverUpdateModel.UpdateStatusChanged += _serverUpdateModel_UpdateStatusChanged;
        }
        public bool IsAnyServerSupportAutoUpdate { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// A static factory method that creates a control class instance
        /// </summary> 
        /// 
        /// <param name="serverUpdateModel">Model for update servers</param>
        /// <param name="serverUpdateUserResponse">User interaction container for the update mechanism</param>
        /// <param name="storageId"></param>
        /// <exception cref="ArgumentNullException">
        /// If the argument serverUpdateModel is null,
        /// or the argument <paramref name=" serverUpdateUserResponse"/> is null.
        /// </exception>
        public static ServerUpdateControlViewModel CreateAndRun(IServersUpdateModel serverUpdateModel, IServerUpdateUserResponse serverUpdateUserResponse, Guid storageId)
        {
            // Constructor plus Start, so the returned instance is already polling.
            var instance = new ServerUpdateControlViewModel(serverUpdateModel, serverUpdateUserResponse, storageId);
            instance.Start();
            return instance;
        }

        public void Dispose()
        {
            // Stopping the timer ends polling; assigning null to StorageServerReverting drops all
            // of its subscribers at once.
            _updateStatusTimer.Stop();
            StorageServerReverting = null;
        }

        public void Start()
        {
            _updateStatusTimer.Start();
        }

        public void Stop()
        {
            _updateStatusTimer.Stop();
        }

        public string GetServerIpById(Guid serverId)
        {
            return _serverUpdateModel.GetServerIpById(serverId);
        } 
        #endregion

        #region Event Handlers

        private void _serverUpdateModel_UpdateStatusChanged(OverallUpdateStatus status)
        {
            // The model may raise this from another thread; the update is marshalled through the
            // dispatcher of the thread that created this view model.
            _updateStatusTimer.Dispatcher.Invoke(() =>
            {
                CurrentUpdateStatus = status;
            });
        }

        /// <summary>
        /// An exception here is logged and the previous status kept, so one failed poll does not
        /// stop the timer.
        /// </summary>
        private void UpdateStatusTimerOnTick(object sender, EventArgs eventArgs)
        {
            try
            {
                CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
            }
            catch (Exception ex)
            {
                 _logger.LogException(ex, "Could not get the overall state of updating the overpressupdatestatus servers.");
            }
        }

        private async void OnDownloadUpdateToServerCommand(object o)
        {
            // The command parameter must be a boxed Guid; this unboxing runs before the try.
            Guid serverId = (Guid)o;
            try
            {
                await _serverUpdateModel.DownloadUpdateToServer(serverId);
            }
            catch (Exception ex)
            {
                try
                {
                    // The model is asked to cancel the transfer first, then the error is logged
                    // and the user is shown the server name; if any of these steps throws, for
                    // example when no entry matches and serverUpdateInfo is null, that second
                    // error is logged instead.
                    _serverUpdateModel.CancelDownloadToServer(serverId);
                    _logger.LogException(ex,
                        $"Failed to download the update package to the destination server: {serverId}.");
                    ServerUpdateInfo serverUpdateInfo = GetServerUpdateInfo(serverId);
                    _serverUpdateUserResponse.
                        DownloadUpdatePacketToServerErrorOccured(
                            serverUpdateInfo.ServerName);
                }
                catch (Exception exx)
                {
                     _logger.LogException(exx, "Error in catch of download to server async task command CAS.");
                }
            }
            // Runs after success and failure alike so the view shows the server's new state.
            CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
        }

        private async void OnInstallUpdateToServerCommand(object o)
        {
            var serverId = (Guid)o;
            // Stays null in the log message when the failure happens before the address is
            // resolved.
            string serverIp = null;
            try
            {
                ServerUpdateInfo serverUpdateInfo = GetServerUpdateInfo(serverId);
                serverIp = _serverUpdateModel.GetServerIpById(serverId);
                // The downgrade confirmation comes first, then the one for the current server as
                // IsCurrentServer reports it; declining either returns before InstallUpdate and
                // also skips the status refresh at the end.
                if (_serverUpdateModel.CheckIfDowngrade(serverId))
                {
                    if (
                        !_serverUpdateUserResponse.InstallUpdateIfLowVersionConfirmation(serverUpdateInfo.ServerName,
                                                                                         serverUpdateInfo.ServerVersion,
                                                                                         serverUpdateInfo.DownloadedUpdateVersion))
                    {
                        return;
                    }
                }
                if (_serverUpdateModel.IsCurrentServer(serverId))
                {
                    if (!_serverUpdateUserResponse.UpdateCurrentServerConfirmation(serverUpdateInfo.ServerName))
                    {
                        return;
                    }
                }
                await _serverUpdateModel.InstallUpdate(serverId);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex,
                    $"Could not install update to the destination server {serverIp} ({serverId}).");
            }
            CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
        }

        /// <summary>
        /// Only a server in UploadingPacket is cancelled; the installing and reverting states throw
        /// NotSupportedException, which the catch below logs, and any other state does nothing.
        /// </summary>
        private void OnBreakCommandToServerCommand(object o)
        {
            var serverId = (Guid)o;
            try
            {
                ServerUpdateInfo serverUpdateInfo = GetServerUpdateInfo(serverId);
                // An id missing from the current status becomes a ServerUpdateException, so it
                // goes through the same log path.
                if (serverUpdateInfo == null)
                {
                    throw new ServerUpdateException("Unknown server identifier.");
                }
                if (serverUpdateInfo.ServerUpdateState == ServerUpdateStates.UploadingPacket)//Если стадия закачки на сервер
                {
                    _serverUpdateModel.CancelDownloadToServer(serverId);
                }
                if(serverUpdateInfo.ServerUpdateState == ServerUpdateStates.UploadingPacketToUpdater)//Установка обновления
                {
                    throw new NotSupportedException();
                }
                if (serverUpdateInfo.ServerUpdateState == ServerUpdateStates.ReverkingPacketInstall)//Откат обновления
                {
                    throw new NotSupportedException();
                }
            }
            catch (Exception ex)
            {
                _logger.LogException(ex,
                    $"Failed to interrupt the server update command: {serverId}.");
            }

            CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
        }

        private async void OnRevertUpdateToServerCommand(object o)
        {
            Guid serverId = (Guid)o;
            string serverIp = string.Empty;
            // Decided before the try from the stored storage id; together with IsCurrentServer it
            // selects the storage-only steps below.
            bool isStorageServer = serverId == _storageId;
            try
            {
                ServerUpdateInfo serverUpdateInfo = GetServerUpdateInfo(serverId);
                serverIp = _serverUpdateModel.GetServerIpById(serverId);
                // Confirmations run in order: general revert, then current server, then storage
                // server; declining any of them returns before UndoUpdate and skips the status
                // refresh at the end.
                if (!_serverUpdateUserResponse.RevertConfirmation(serverUpdateInfo.ServerName, serverIp, serverUpdateInfo.RevertVersion))
                {
                    return;
                }
                bool isCurrentServer = _serverUpdateModel.IsCurrentServer(serverId);
                if (isCurrentServer)
                {
                    if(!_serverUpdateUserResponse.RevertCurrentServerConfirmation(serverUpdateInfo.ServerName))
                    {
                        return;
                    }
                }

                // True only for a storage server that is not the current one: with serverId equal
                // to _storageId and IsCurrentServer false this is true & true; if that server is
                // also current the result is false, so neither the extra confirmation nor the
                // event happens.
                if (!isCurrentServer & isStorageServer)
                {
                    if (!_serverUpdateUserResponse.ReverStorageServerConfirmation())
                    {
                        return;
                    }
                }
                Gardalor.ClientServer.ServerInfo serverInfo = null;
                if (!isCurrentServer & isStorageServer)
                {
                    // Fetched before UndoUpdate and handed to StorageServerReverting once the undo
                    // has completed.
                    serverInfo = await _serverUpdateModel.GetServerInfo(serverId); 
                }
                await _serverUpdateModel.UndoUpdate(serverId);
                if (!isCurrentServer & isStorageServer)
                {
                    StorageServerReverting?.Invoke(serverInfo);
                }
            }
            catch (Exception ex)
            {
                _logger.LogException(ex,
                     $"Could not produce server rollback: {serverIp} ({serverId}).");
            }
            //anyway:
            CurrentUpdateStatus = _serverUpdateModel.GetUpdateStatus();
        }

        /// <summary>
        /// Returns the first entry with that id in the current snapshot, or null when the id is
        /// absent; the download, install and revert handlers use the result inside their try, so a
        /// null there ends in a logged error.
        /// </summary>
        private ServerUpdateInfo GetServerUpdateInfo(Guid serverId)
        {
            return
                CurrentUpdateStatus.ServersUpdateInfo.
                    FirstOrDefault(info => info.ServerId == serverId);
        }

        private async void OnUpdatePacketCommand(object obj)
        {
            // The state is read at the moment of the click: InProgress cancels the running upload,
            // Canceling ignores the click so no second cancel is sent, and any other state starts
            // a new upload. No status refresh follows; the timer or the model event updates the
            // view.
            UpdateUploadStates currUpdateState = CurrentUpdateStatus.UpdateUploadState;
            switch (currUpdateState)
            {
                case (UpdateUploadStates.InProgress):
                    await BreakUploadProcess();
                    break;
                case (UpdateUploadStates.Canceling):
                    break;
                default:
                    await UploadUpdatePacket();
                    break;
            }
        }

        /// <summary>
        /// UpdateUnpackException is reported to the user; other exceptions are logged.
        /// </summary>
        private async Task UploadUpdatePacket()
        {
            try
            {
                // An empty string means the user closed the file dialog without choosing, which
                // ends the upload without a model call.
                string updatePacketLocalFilePath = _serverUpdateUserResponse.ChooseUpdatePacket();
                if(string.IsNullOrEmpty(updatePacketLocalFilePath))
                {
                    return;
                }
                await _serverUpdateModel.UploadUpdate(updatePacketLocalFilePath);
            }
            catch (UpdateUnpackException unpackException)
            {
                _logger.LogException(unpackException, "Failed to produce an apload of the update package to the server.");
                _serverUpdateUserResponse.LoadUpdatePacketErrorOccured(unpackException.UnpackUpdatingError);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Failed to produce an apload of the update package to the server.");
            }
        }

        private async Task BreakUploadProcess()
        {
            try
            {
                // Errors while cancelling are only logged; the upload state shown is left to the
                // next status refresh.
                await _serverUpdateModel.CancelUpload();
            }
            catch (Exception ex)
            {
                 _logger.LogException(ex, "Failed to stop the renewal package replacement process.");
            }
        }

        #endregion
        #region Event Handlers

        public void OnClosing(object sender, CancelEventArgs e)
        {
            // Wired to a window Closing event: declining the confirmation sets e.Cancel so the
            // window stays open, and in any other upload state closing goes ahead without asking.
            if (CurrentUpdateStatus.UpdateUploadState == UpdateUploadStates.InProgress)//показавем подтверждение закрытия окна только если перекидывается запакованный пакет на сервер.
            {
                bool confirmation = _serverUpdateUserResponse.ClosingConfirmation();
                e.Cancel = !confirmation;
            }
        }

        #endregion
    }
}
