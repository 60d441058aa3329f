using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>A command a desktop client runs on one of its monitors.</summary>
    public interface IClientSideProcessor
    {
        Guid MonitorId { get; }
    }
}
