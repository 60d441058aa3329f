using Gardalor;

/// <summary>
/// Starts the server's config storage with the server: its config provider is made with the ports the
/// server listens on (before the request host listens), and its synchronizers go to sleep when the server stops.
/// </summary>
internal class ServerConfigProviderStarter : IService, IStartable
{
    private readonly ServerConfigProviderCore _core;
    private readonly IServerPorts _serverPorts;
    private IServerConfigProvider _provider;

    public ServerConfigProviderStarter(ServerConfigProviderCore core, IServerPorts serverPorts)
    {
        _core = core;
        _serverPorts = serverPorts;
    }

    public void Start()
    {
        _provider = _core.CreateServerConfigProvider(_serverPorts);
    }

    public void Stop()
    {
        _provider?.SetServerState(ServerStates.Stopped);
    }
}
