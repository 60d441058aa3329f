using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.Config;

/// <summary>
/// Asks the server program on this machine (127.0.0.1, at the port ServerContext names) for its info
/// with a ServerInfoRequest. A server that can't be reached reads as Offline at that port.
/// </summary>
public class ServerInfoSource : IServerInfoGetter
{
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly ServerRegistry _serverRegistry;
    private readonly ChannelsProvider _channelsProvider;
    private readonly ServerContext _serverContext;
    private readonly IServerReserving _serverReserving;

    public ServerInfoSource(ISingleServerConfigReader singleServerConfigReader, ServerRegistry serverRegistry,
        ChannelsProvider channelsProvider, ServerContext serverContext, IServerReserving serverReserving)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _serverRegistry = serverRegistry;
        _channelsProvider = channelsProvider;
        _serverContext = serverContext;
        _serverReserving = serverReserving;
    }

    public ServerInfo GetServerInfo()
    {
        int port = _serverContext.ServerPort;
        var request = new ServerInfoRequest(new ServerUrls(ServerAddressFormatter.Format("127.0.0.1", port)))
        {
            TimeoutMs = 5000
        };
        try
        {
            return new ServerInfoRequester(request).GetServerInfo();
        }
        catch (ServerConnectionException ex)
        {
            ErrorReporter.GetLogger("ServerStatus").LogInfo(ex.Message);
            return new ServerInfo { ServerState = ServerStates.Offline, ServerPort = port };
        }
    }
}
