using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// IWebSocketWrapper over an accepted System.Net.WebSockets.WebSocket; the three send forms send one
/// frame (binary unless a type is given).
/// </summary>
internal class WebSocketWrapper : IWebSocketWrapper
{
    private readonly WebSocket _socket;

    public WebSocketWrapper(WebSocket socket)
    {
        _socket = socket;
    }

    public WebSocketCloseStatus? CloseStatus
    {
        get { return _socket.CloseStatus; }
    }

    public string CloseStatusDescription
    {
        get { return _socket.CloseStatusDescription; }
    }

    public Task SendFrameAsync(ArraySegment<byte> buffer, bool endOfMessage, CancellationToken cancellationToken)
    {
        return _socket.SendAsync(buffer, WebSocketMessageType.Binary, endOfMessage, cancellationToken);
    }

    public Task SendChunkAsync(ArraySegment<byte> buffer, bool endOfMessage, CancellationToken cancellationToken)
    {
        return _socket.SendAsync(buffer, WebSocketMessageType.Binary, endOfMessage, cancellationToken);
    }

    public Task SendTypedFrameAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken cancellationToken)
    {
        return _socket.SendAsync(buffer, messageType, endOfMessage, cancellationToken);
    }

    public Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken cancellationToken)
    {
        return _socket.ReceiveAsync(buffer, cancellationToken);
    }

    public Task CloseAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken)
    {
        if (_socket.State != WebSocketState.Open && _socket.State != WebSocketState.CloseReceived)
        {
            return Task.CompletedTask;
        }
        return _socket.CloseAsync(closeStatus, statusDescription, cancellationToken);
    }
}
