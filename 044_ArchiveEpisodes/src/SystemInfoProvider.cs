/*
 * Records, for each system config added, the system's name and the mapping from each of its
 * servers to the system id. Lookups throw InvalidOperationException for unknown ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;

public class SystemInfoProvider: IService, ISystemIdMapping, ISystemInfoProvider
{
    private readonly Dictionary<Guid, string> _configHolderSystemNames = new Dictionary<Guid, string>();

    /// <summary>
    /// Maps a server id to the id of the system that contains it.
    /// </summary>
    private readonly Dictionary<Guid, Guid> _configHolderSystemIds = new Dictionary<Guid, Guid>();

    public Guid GetSystemIdByServer(Guid serverId)
    {
        if (!_configHolderSystemIds.ContainsKey(serverId))
        {
            throw new InvalidOperationException(
                $"Unable to get a system ID for ID ={serverId}. " +
                "{E18C0363-A6B6-466E-9867-EBA8B68BEB9B}");
        }

        return _configHolderSystemIds[serverId];
    }

    public string GetSystemName(Guid systemId)
    {
        if (!_configHolderSystemNames.ContainsKey(systemId))
        {
            throw new InvalidOperationException(
                $"Unable to get the name of the ID ={systemId}. " +
                "{E18C0363-A6B6-466E-9867-EBA8B68BEB9A}");
        }

        return _configHolderSystemNames[systemId];
    }

    /// <summary>
    /// The first registration wins: a repeated system id keeps its first name, and a server already
    /// mapped keeps its first system.
    /// </summary>
    public void AddSystemInfo(string systemName, CommonConfig systemCommonConfig)
    {
        Guid systemId = systemCommonConfig.Id;
        // Selects only the server ids; the config itself is not stored.
        IEnumerable<Guid> serverIds = systemCommonConfig.Servers.Select(s => s.Id);

        if (!_configHolderSystemNames.ContainsKey(systemId))
        {
            _configHolderSystemNames.Add(systemId, systemName);
        }

        foreach (var serverId in serverIds)
        {
            if (!_configHolderSystemIds.ContainsKey(serverId))
            {
                _configHolderSystemIds.Add(serverId, systemId);
            }
        }
    }
}
