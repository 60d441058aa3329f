using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// The servers of the system as the common config lists them; this server is the one with its own
/// id (GlobalSettings.GetServerId).
/// </summary>
public class ServerRegistry : IService, IServerRegistry
{
    private readonly ICommonConfigReader _commonConfigReader;

    public ServerRegistry(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
    }

    public IEnumerable<Guid> GetServerIds()
    {
        return Servers.Select(server => server.Id).ToList();
    }

    public string GetServerAddress(Guid serverId)
    {
        return Find(serverId)?.Ip;
    }

    public int GetServerPort(Guid serverId)
    {
        SecServer server = Find(serverId);
        return server == null ? 0 : server.Port;
    }

    public Guid GetLocalServerId()
    {
        return GlobalSettings.GetServerId();
    }

    public bool HasServer(string address)
    {
        return Servers.Any(server => string.Equals(server.Ip, address, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The system has more than one server.</summary>
    public bool IsMultiServerEnabled()
    {
        return Servers.Count > 1;
    }

    public string GetLocalHostName()
    {
        return Environment.MachineName;
    }

    /// <summary>This server's address in the common config; empty when the config does not list it.</summary>
    public string GetPublicAddress()
    {
        return Find(GetLocalServerId())?.Ip ?? string.Empty;
    }

    public ServerUrls GetServerUrls(Guid serverId)
    {
        return Find(serverId)?.GetServerUrls(NetworkProtocolSettings.GetProtocol());
    }

    private List<SecServer> Servers
    {
        get { return _commonConfigReader.GetCommonConfig().Servers; }
    }

    private SecServer Find(Guid serverId)
    {
        return Servers.FirstOrDefault(server => server.Id == serverId);
    }
}
