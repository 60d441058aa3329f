using Gardalor.ClientServer;

/// <summary>What the server tells about itself.</summary>
public interface IServerInfoProvider
{
    /// <summary>The server's info for a client, with the client's address as the server sees it.</summary>
    ServerInfoEx GetServerInfoEx(string clientIp);

    ServerInfo GetServerInfo();
}
