using System;

namespace Gardalor.Config
{
    /// <summary>Names the systems (joined configs) the client works with.</summary>
    public interface ISystemInfoProvider : SystemInfoCollector
    {
        string GetSystemName(Guid systemId);
    }
}
