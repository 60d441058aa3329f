using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;

/// <summary>
/// One accepted web socket request: whether its HTTP credentials signed a user in, its headers, the
/// client's connection data, and the socket its handler runs on.
/// </summary>
internal class WebSocketRequestContext : IRequestContext
{
    private readonly IWebSocketWrapper _socket;

    public WebSocketRequestContext(IWebSocketWrapper socket, IReadOnlyDictionary<string, string> headers, ClientConnectionData session, bool isAuthenticated)
    {
        _socket = socket;
        Headers = headers;
        Session = session;
        IsAuthenticated = isAuthenticated;
    }

    public bool IsAuthenticated { get; }

    public IReadOnlyDictionary<string, string> Headers { get; }

    public ClientConnectionData Session { get; }

    public Task ExecuteAsync(Func<IWebSocketWrapper, Task> action)
    {
        return action(_socket);
    }
}
