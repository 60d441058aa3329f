using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.Config;

/// <summary>
/// Asks the server program on this machine (127.0.0.1, at the port ServerContext names) for its info
/// with a ServerInfoRequest (and keeps the reserved mode it tells in ServerReservation). A server that
/// can't be reached reads as Offline at that port.
/// </summary>
public class ServerInfoSource : IServerInfoGetter
{
    private readonly ServerContext _serverContext;
    private readonly IServerReserving _serverReserving;

    public ServerInfoSource(ISingleServerConfigReader singleServerConfigReader, ServerRegistry serverRegistry,
        ChannelsProvider channelsProvider, ServerContext serverContext, IServerReserving serverReserving)
    {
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
            ServerInfo info = new ServerInfoRequester(request).GetServerInfo();
            // A server whose settings are not loaded yet names no port: it is the one it was asked at.
            if (info.ServerPort == 0)
                info.ServerPort = port;
            if (_serverReserving is ServerReservation reservation)
                reservation.IsReservedModeActived = info.IsReservedModeActivated;
            return info;
        }
        catch (ServerConnectionException ex)
        {
            ErrorReporter.GetLogger("ServerStatus").LogInfo(ex.Message);
            return new ServerInfo { ServerState = ServerStates.Offline, ServerPort = port };
        }
    }
}
