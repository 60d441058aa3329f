using Gardalor.ClientServer;

/// <summary>The server's info as the bot service and the assistant get it, from its data source.</summary>
internal class ServerInfoGetter : IServerInfoGetter
{
    private readonly IServerInfoGetter _dataSource;

    public ServerInfoGetter(IServerInfoGetter dataSource)
    {
        _dataSource = dataSource;
    }

    public ServerInfo GetServerInfo()
    {
        return _dataSource.GetServerInfo();
    }
}
