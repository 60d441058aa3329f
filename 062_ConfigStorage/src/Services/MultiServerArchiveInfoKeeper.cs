using System;
using System.Collections.Generic;
using Gardalor.Archiving;

/// <summary>The archive information the system's servers last pushed to the config storage, by server.</summary>
internal class MultiServerArchiveInfoKeeper
{
    private readonly Dictionary<Guid, ArchiveServerInfo> _infos = new Dictionary<Guid, ArchiveServerInfo>();

    public void PushInfoForServerId(Guid serverId, ArchiveServerInfo info)
    {
        lock (_infos)
        {
            _infos[serverId] = info;
        }
    }

    public Dictionary<Guid, ArchiveServerInfo> GetArchiveInfo()
    {
        lock (_infos)
        {
            return new Dictionary<Guid, ArchiveServerInfo>(_infos);
        }
    }
}
