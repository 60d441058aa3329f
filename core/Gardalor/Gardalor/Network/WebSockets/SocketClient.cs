using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// One client web socket: connects with HTTP basic authorization (and the extra parameters as
    /// request headers), sends text and binary messages, and hands every whole message it receives
    /// (text as UTF-8 bytes) to its message handlers until the socket closes.
    /// </summary>
    public class SocketClient : IDisposable
    {
        private readonly Uri _url;
        private readonly string _login;
        private readonly string _password;
        private readonly Dictionary<string, string> _extraParameters;
        private readonly uint _keepAliveIntervalSeconds;
        private readonly ClientWebSocket _socket = new ClientWebSocket();
        private readonly CancellationTokenSource _receiveCancellation = new CancellationTokenSource();

        public SocketClient(string url, string login, string password, Dictionary<string, string> extraParameters, uint keepAliveIntervalSeconds)
        {
            _url = new Uri(url);
            _login = login;
            _password = password;
            _extraParameters = extraParameters ?? new Dictionary<string, string>();
            _keepAliveIntervalSeconds = keepAliveIntervalSeconds;
        }

        private event Action<byte[]> MessageReceived;

        private event Action<WebSocketCloseStatusExtension> Closed;

        public void AddMessageHandler(Action<byte[]> handler)
        {
            MessageReceived += handler;
        }

        public void RemoveMessageHandler(Action<byte[]> handler)
        {
            MessageReceived -= handler;
        }

        public void AddClosedHandler(Action<WebSocketCloseStatusExtension> handler)
        {
            Closed += handler;
        }

        public void RemoveClosedHandler(Action<WebSocketCloseStatusExtension> handler)
        {
            Closed -= handler;
        }

        /// <summary>Connects, then receives in the background.</summary>
        public async Task ConnectAsync()
        {
            if (!string.IsNullOrEmpty(_login))
            {
                string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(_login + ":" + _password));
                _socket.Options.SetRequestHeader("Authorization", "Basic " + credentials);
            }
            foreach (KeyValuePair<string, string> parameter in _extraParameters)
            {
                _socket.Options.SetRequestHeader(parameter.Key, parameter.Value);
            }
            if (_keepAliveIntervalSeconds > 0)
            {
                _socket.Options.KeepAliveInterval = TimeSpan.FromSeconds(_keepAliveIntervalSeconds);
            }
            await _socket.ConnectAsync(_url, CancellationToken.None);
            Task.Run(ReceiveLoopAsync);
        }

        public Task SendBinaryAsync(byte[] message)
        {
            return _socket.SendAsync(new ArraySegment<byte>(message), WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        public Task SendTextAsync(string message)
        {
            return _socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        /// <summary>Closes the socket; the receive loop then ends.</summary>
        public async Task CloseAsync()
        {
            _receiveCancellation.Cancel();
            if (_socket.State == WebSocketState.Open)
            {
                try
                {
                    await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                }
                catch (Exception exception) when (exception is WebSocketException || exception is OperationCanceledException)
                {
                    // A receive that starts after the cancellation aborts the socket, and the close then ends as cancelled.
                }
            }
        }

        public void Dispose()
        {
            _receiveCancellation.Cancel();
            _socket.Dispose();
        }

        private async Task ReceiveLoopAsync()
        {
            var buffer = new byte[64 * 1024];
            WebSocketCloseStatusExtension closeStatus = WebSocketCloseStatusExtension.EndpointUnavailable;
            try
            {
                while (_socket.State == WebSocketState.Open)
                {
                    using (var message = new MemoryStream())
                    {
                        WebSocketReceiveResult result;
                        do
                        {
                            result = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), _receiveCancellation.Token);
                            message.Write(buffer, 0, result.Count);
                        }
                        while (!result.EndOfMessage && result.MessageType != WebSocketMessageType.Close);
                        if (result.MessageType == WebSocketMessageType.Close)
                        {
                            closeStatus = (WebSocketCloseStatusExtension)(int)(result.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                            break;
                        }
                        MessageReceived?.Invoke(message.ToArray());
                    }
                }
            }
            catch (Exception exception) when (exception is WebSocketException || exception is OperationCanceledException || exception is ObjectDisposedException)
            {
                if (_receiveCancellation.IsCancellationRequested)
                {
                    return;
                }
            }
            if (!_receiveCancellation.IsCancellationRequested)
            {
                Closed?.Invoke(closeStatus);
            }
        }
    }
}
