using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Frames;
using Gardalor.Network.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Serves one client's web socket: each text message is a command as JSON, each binary message from a
/// signed-in sender a frame for the server's live frames (RawFrameHandler). The user signs in by the
/// request's HTTP basic credentials or by an Authorize command; until then every other command is
/// refused and the connection closed. KeepAlive is answered here, every other command goes to the
/// connection's dispatcher, which keeps one processor per command type until the connection ends.
/// </summary>
internal class ServerWebSocketHandler : WebSocketHandler, IConnectionController
{
    private readonly IAuthorizator _authorizator;
    private readonly ICommandDispatcher _dispatcher;
    private readonly ICommandResponseFactory _responseFactory;
    private readonly IClientConnectionRegistry _connectionRegistry;
    private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
    private AuthInfo _authInfo;

    public ServerWebSocketHandler(IAuthorizator authorizator, ICommandDispatcher dispatcher, ICommandResponseFactory responseFactory, IClientConnectionRegistry connectionRegistry)
    {
        _authorizator = authorizator;
        _dispatcher = dispatcher;
        _responseFactory = responseFactory;
        _connectionRegistry = connectionRegistry;
    }

    public AuthInfo GetAuthInfo()
    {
        return _authInfo;
    }

    public AuthInfo GetClientAuthInfo()
    {
        return _authInfo;
    }

    public async Task SendResponseAsync(CommandResponse response)
    {
        byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
        await _sendLock.WaitAsync();
        try
        {
            await SendTypedMessageAsync(new ArraySegment<byte>(data), true, WebSocketMessageType.Text);
        }
        finally
        {
            _sendLock.Release();
        }
    }

    public Task SendCommandResponse(CommandResponse response)
    {
        return SendResponseAsync(response);
    }

    public Task CloseConnectionAsync(WebSocketCloseStatus status, string description)
    {
        return CloseAsync(status, description);
    }

    protected override Task OnOpenAsync()
    {
        string authorization;
        if (Context.IsAuthenticated && Context.Headers.TryGetValue("Authorization", out authorization))
        {
            SignIn(BasicCredentials.Parse(authorization), Context.Session.ClientID);
        }
        return Task.CompletedTask;
    }

    protected override async Task OnMessageAsync(byte[] data, WebSocketMessageType type)
    {
        if (type == WebSocketMessageType.Binary)
        {
            // A frame (FrameMessageCodec), as a server sends its channels' frames to its video-analytics server.
            if (_authInfo != null)
            {
                await new RawFrameHandler(LiveFrameSink.Shared).HandleRawFrame(data);
            }
            return;
        }
        string json = Encoding.UTF8.GetString(data);
        JObject header = JObject.Parse(json);
        var commandType = header["CommandType"].ToObject<CommandType>();
        var requestId = header["RequestId"]?.ToObject<Guid>() ?? Guid.Empty;
        var command = new KeepAliveCommand { RequestId = requestId, CommandType = commandType };

        if (commandType == CommandType.Authorize)
        {
            AuthorizeParameters parameters = JsonConvert.DeserializeObject<AuthorizeCommand>(json).AuthorizeCommandParameters;
            if (parameters?.AuthInfo == null || !SignIn(parameters.AuthInfo, parameters.ClientId))
            {
                await RefuseAsync(command, "Access denied");
                return;
            }
            await SendResponseAsync(_responseFactory.CreateSucceededCommandResponse(command));
            return;
        }
        if (_authInfo == null)
        {
            await RefuseAsync(command, "Not authorized");
            return;
        }
        if (commandType == CommandType.KeepAlive)
        {
            await SendResponseAsync(_responseFactory.CreateSucceededCommandResponse(command));
            return;
        }

        IActiveCommandProcessor processor;
        try
        {
            processor = _dispatcher.Dispatch(commandType, this);
        }
        catch (CommandProcessorNotFoundException ex)
        {
            await SendResponseAsync(_responseFactory.CreateFailedCommandResponse(ex.Message, command));
            return;
        }
        await processor.ProcessCommandAsync(json);
    }

    protected override async Task OnCloseAsync(WebSocketCloseStatus? closeStatus, string closeStatusDescription)
    {
        await _dispatcher.StartAsync();
        _dispatcher.Dispose();
    }

    protected override Task OnErrorAsync(Exception ex)
    {
        Logger.LogException(ex, "Web socket connection error");
        return Task.CompletedTask;
    }

    private bool SignIn(AuthInfo authInfo, Guid clientId)
    {
        User user = authInfo == null ? null : _authorizator.TryGetAuthenticatedUser(authInfo);
        if (user == null)
        {
            // Another server of the system (the video-analytics link) signs in with the system account: no client connection.
            if (authInfo == null || !_authorizator.AuthenticateSuperUser(authInfo))
            {
                return false;
            }
            _authInfo = authInfo;
            return true;
        }
        _authInfo = authInfo;
        if (clientId != Guid.Empty)
        {
            Context.Session.ClientID = clientId;
        }
        _connectionRegistry.AddOrUpdateClientConnection(Context.Session, user);
        return true;
    }

    private async Task RefuseAsync(BaseClientCommand command, string message)
    {
        await SendResponseAsync(_responseFactory.CreateFailedCommandResponse(message, command));
        await CloseConnectionAsync(WebSocketCloseStatus.PolicyViolation, message);
    }
}
