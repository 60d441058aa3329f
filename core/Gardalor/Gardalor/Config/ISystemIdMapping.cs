using System;

namespace Gardalor.Config
{
    /// <summary>Which system a server belongs to.</summary>
    public interface ISystemIdMapping
    {
        Guid GetSystemIdByServer(Guid serverId);
    }
}
