using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.WebSockets;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Stubs.OwinWebSocketHost;

/// <summary>
/// The server's web socket API: listens at ws://{Address}:{WebSocketPort}/webapi/ws (the request
/// host's address; the port from DebugServerParams) and serves each connection with its own
/// ServerWebSocketHandler and command dispatcher.
/// </summary>
internal class WebSocketServerService : IService, IStartable, IDisposable
{
    public const string Path = "/webapi/ws";

    private readonly IAuthorizator _authorizator;
    private readonly IProcessorFactory _processorFactory;
    private readonly ICommandResponseFactory _responseFactory;
    private readonly IClientConnectionRegistry _connectionRegistry;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("WebSocketServer");
    private WebSocketListener _listener;

    public WebSocketServerService(IAuthorizator authorizator, IProcessorFactory processorFactory, ICommandResponseFactory responseFactory, IClientConnectionRegistry connectionRegistry)
    {
        _authorizator = authorizator;
        _processorFactory = processorFactory;
        _responseFactory = responseFactory;
        _connectionRegistry = connectionRegistry;
    }

    public int Port
    {
        get { return _listener.Port; }
    }

    public void Start()
    {
        string address = ConfigurationManager.AppSettings["Address"];
        _listener = new WebSocketListener(string.IsNullOrEmpty(address) ? "127.0.0.1" : address,
            DebugParams.Instance.DebugServerParams.WebSocketPort, Path, ServeAsync);
        _listener.Start();
        _logger.LogInfo("Web socket API on port " + _listener.Port);
    }

    public void Stop()
    {
        Dispose();
    }

    public void Dispose()
    {
        _listener?.Dispose();
    }

    private async Task ServeAsync(WebSocket socket, IReadOnlyDictionary<string, string> headers, IPEndPoint client)
    {
        string value;
        AuthInfo authInfo = headers.TryGetValue("Authorization", out value) ? BasicCredentials.Parse(value) : null;
        bool isAuthenticated = authInfo != null && (_authorizator.TryGetAuthenticatedUser(authInfo) != null || _authorizator.AuthenticateSuperUser(authInfo));
        Guid clientId;
        var session = new ClientConnectionData
        {
            ClientID = headers.TryGetValue("ClientId", out value) && Guid.TryParse(value, out clientId) ? clientId : Guid.NewGuid(),
            ClientIpAddress = client.Address.ToString(),
            ClientPort = client.Port,
            Type = ClientType.Client
        };
        var context = new WebSocketRequestContext(new WebSocketWrapper(socket), headers, session, isAuthenticated);
        var handler = new ServerWebSocketHandler(_authorizator, new CommandProcessorRegistry(_processorFactory), _responseFactory, _connectionRegistry);
        try
        {
            await handler.ProcessConnectionAsync(context);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "Web socket connection from " + client + " failed");
        }
    }
}
