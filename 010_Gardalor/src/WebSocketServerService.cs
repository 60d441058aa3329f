using System;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;

/// <summary>
/// The server's web socket API at ws://{Address}:{Port}/webapi/ws, on the request host's address and port (the
/// server application's listener hands each upgrade on that path to ServeAsync): serves each connection with its
/// own ServerWebSocketHandler and command dispatcher.
/// </summary>
internal class WebSocketServerService : IService
{
    public const string Path = "/webapi/ws";

    private readonly IAuthorizator _authorizator;
    private readonly IProcessorFactory _processorFactory;
    private readonly ICommandResponseFactory _responseFactory;
    private readonly IClientConnectionRegistry _connectionRegistry;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("WebSocketServer");

    public WebSocketServerService(IAuthorizator authorizator, IProcessorFactory processorFactory, ICommandResponseFactory responseFactory, IClientConnectionRegistry connectionRegistry)
    {
        _authorizator = authorizator;
        _processorFactory = processorFactory;
        _responseFactory = responseFactory;
        _connectionRegistry = connectionRegistry;
    }

    public async Task ServeAsync(WebSocket socket, IReadOnlyDictionary<string, string> headers, IPEndPoint client)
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
