using Gardalor.ClientServer;

/// <summary>Gets the local server's info (ServerInfo) for the shell's status polling.</summary>
public interface IServerInfoGetter
{
    ServerInfo GetServerInfo();
}
