using System;
using Gardalor.ClientServer;

/// <summary>Hands on the info of its source; a failed ask is logged and reads as a server that doesn't answer.</summary>
public class ServerInfoGetterAdapter : IServerInfoGetter
{
    private readonly IServerInfoGetter _source;

    public ServerInfoGetterAdapter(IServerInfoGetter source)
    {
        _source = source ?? throw new ArgumentNullException(nameof(source));
    }

    public ServerInfo GetServerInfo()
    {
        try
        {
            return _source.GetServerInfo();
        }
        catch (Exception ex)
        {
            ErrorReporter.LogError(ex, "server info");
            return new ServerInfo { ServerState = ServerStates.Offline };
        }
    }
}
