using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// A signed-in session with its open event stream; disposing it closes the stream.
/// </summary>
public class ApiSession : IDisposable
{
    private readonly WebSocket _webSocket;

    public ApiSession(string sessionId, WebSocket webSocket)
    {
        SessionId = sessionId;
        _webSocket = webSocket;
    }

    public string SessionId { get; }

    /// <summary>
    /// The next message of the stream; null when the server closed it.
    /// </summary>
    public async Task<string> ReceiveAsync(CancellationToken cancellationToken)
    {
        var buffer = new ArraySegment<byte>(new byte[8192]);
        using (var message = new MemoryStream())
        {
            WebSocketReceiveResult result;
            do
            {
                result = await _webSocket.ReceiveAsync(buffer, cancellationToken);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    return null;
                }

                message.Write(buffer.Array, 0, result.Count);
            }
            while (!result.EndOfMessage);

            return Encoding.UTF8.GetString(message.ToArray());
        }
    }

    public void Dispose()
    {
        _webSocket.Dispose();
    }
}
