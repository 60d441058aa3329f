using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.ServerUpdate.Requests;

namespace Gardalor.Network
{
    /// <summary>
    /// Sends a file to a server as the packet of an upload request, on a worker thread. Progress is
    /// 0 when the sending starts and 100 when the server took the file; a cancel before the server
    /// answered makes Transmit throw OperationCanceledException.
    /// </summary>
    public class FileTransmitter : IDisposable
    {
        private readonly PushServerUpdatePacketRequest _request;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public FileTransmitter(PushServerUpdatePacketRequest request)
        {
            _request = request;
        }

        /// <summary>The percentage of the file the server took.</summary>
        public event Action<int> ProgressChanged;

        /// <summary>Raised when the request with the file is being sent.</summary>
        public event Action RequestSubscribed;

        public async Task Transmit(string filePath)
        {
            var token = _cancellation.Token;
            _request.PacketData = File.ReadAllBytes(filePath);
            token.ThrowIfCancellationRequested();
            RequestSubscribed?.Invoke();
            ProgressChanged?.Invoke(0);
            await Task.Run(() => ArchiveConnection.ExecuteRequest(_request), token);
            token.ThrowIfCancellationRequested();
            ProgressChanged?.Invoke(100);
        }

        public void Cancel()
        {
            _cancellation.Cancel();
        }

        public void Dispose()
        {
            _cancellation.Dispose();
        }
    }
}
