using Gardalor.ClientServer;

/// <summary>What the server tells about itself.</summary>
internal interface IServerInfoGetter
{
    ServerInfo GetServerInfo();
}
