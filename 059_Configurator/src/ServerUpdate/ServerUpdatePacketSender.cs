using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.FileSystem;
using Gardalor.Network;
using Gardalor.ServerUpdate.Exceptions;
using Gardalor.ServerUpdate.Requests;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Sends an update package to the specified server, displaying the current state of the download in progress.
    /// </summary>
    internal class ServerUpdatePacketSender : IDisposable
    {
        #region Private Fields

        private readonly Dictionary<Guid, FileTransmitter> _fileTransmitters = new Dictionary<Guid, FileTransmitter>();

        private bool _isDisposed;
        #endregion

        #region Events
        /// <summary>
        /// An event that is triggered when the download begins.
        /// </summary>
        public event Action<SecServer> SendingToServerStarted;
         
        /// <summary>
        /// Event that is triggered when the update package has been downloaded.
        /// </summary>
        public event Action<SendPacketToServerResult> SendingCompleted;

        /// <summary>
        /// Event that is triggered when the download status is updated.
        /// </summary>
        public event Action<SendPacketToServerProgress> ProgressChanged;

        #endregion

        #region Methods

        public void Dispose()
        {
            SendingCompleted = null;
            _isDisposed = true;
        }

        /// <summary>
        /// Asynchronous function that batch lets you download the update package file on the server.
        /// During the download, the events are triggered<see cref="SendingToServerStarted"/> and
        /// <see cref="ProgressChanged"/>.
        /// After the file is downloaded to the server, an event occurs. <see cref="SendingCompleted"/>.
        /// </summary>
        /// <param name="secServer">The server object contains the server URL to which the downloaded file will be uploaded</param>
        /// <param name="authInfo">Login and password</param>
        /// <param name="updatePacketFile">The path to the file that is being uploaded to the server</param>
        /// <param name="networkProtocol">The network protocol is used for communication (http / https)</param>
        /// <exception cref="ArgumentNullException">If one of the arguments <paramref name="secServer"/>,
        /// <paramref name="updatePacketFile"/> is null</exception>
        /// <exception cref="FileNotFoundException">If file upload <paramref name="updatePacketFile"/> did not exist</exception>
        public async Task SendUpdatePacketToServerAsync(SecServer secServer, AuthInfo authInfo, IFileWrapper updatePacketFile, NetworkProtocol networkProtocol)
        {
            // After Dispose, calls return silently rather than throwing.
            if (_isDisposed)
            {
                return;
            }
            if (secServer == null)
            {
                throw new ArgumentNullException(nameof(secServer));
            }
            if (updatePacketFile == null)
            {
                throw new ArgumentNullException(nameof(updatePacketFile));
            }
            if (!updatePacketFile.IsExist)
            {
                throw new FileNotFoundException("The update package archive was not found");
            }
            var request = new PushServerUpdatePacketRequest(secServer.GetServerUrls(networkProtocol), authInfo);
            // The transmitter is disposed when the send ends, but its entry stays in the
            // dictionary until cancelled, so a later cancel may reach a disposed transmitter.
            using (var fileTransmitter = new FileTransmitter(request))
            {
                // Registered before Transmit so CancelDownloadToServer can find it while the send
                // is running; a second send to the same server replaces the entry.
                _fileTransmitters[secServer.Id] = fileTransmitter;
                fileTransmitter.ProgressChanged += progress => ProgressChanged?.Invoke(new SendPacketToServerProgress(secServer.Id, progress));
                // Kept in a local so the same delegate can be unsubscribed in finally.
                Action onSubscribeAction = () => SendingToServerStarted?.Invoke(secServer);
                fileTransmitter.RequestSubscribed += onSubscribeAction;
                try
                {
                    await fileTransmitter.Transmit(updatePacketFile.FullPath);
                    var packetSendingResult = new SendPacketToServerResult(secServer.Id, false);
                    SendingCompleted?.Invoke(packetSendingResult);
                }
                catch (Exception ex)
                {
                    // Every failure, including cancellation, surfaces as ServerUpdateException
                    // with the original as inner exception.
                    throw new ServerUpdateException("Error sending a service pack to the destination server.", ex); 
                }
                finally
                {
                    fileTransmitter.RequestSubscribed -= onSubscribeAction;
                }
            }
        }

        /// <summary>
        /// Cancels the up-charging of the update for the specified server.
        /// </summary>
        /// <exception cref="KeyNotFoundException">If the request is not found on the servers with the resulting key <paramref name="serverId"/></exception> ;
        public void CancelDownloadToServer(Guid serverId)
        {
            // Throws when no transfer was registered for this server, for example when cancel is
            // pressed twice.
            if (!_fileTransmitters.ContainsKey(serverId))
            {
                throw new KeyNotFoundException("The transmitter is not found for the specified server key.");
            }
            var fileTransmitter = _fileTransmitters[serverId];
            // Removed before Cancel so a cancel that throws still leaves no stale entry.
            _fileTransmitters.Remove(serverId);
            fileTransmitter.Cancel();
        }
        #endregion
    }
}
