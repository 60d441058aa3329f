using Gardalor.ClientServer;

/// <summary>Keeps the last info its getter gave (LastInfo) beside handing it on.</summary>
public class ServerInfoGetterHolder : IServerInfoGetter
{
    private readonly IServerInfoGetter _getter;

    public ServerInfoGetterHolder(IServerInfoGetter getter)
    {
        _getter = getter;
    }

    public ServerInfo LastInfo { get; private set; }

    public ServerInfo GetServerInfo()
    {
        return LastInfo = _getter.GetServerInfo();
    }
}
