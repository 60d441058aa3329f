using System;
using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>
    /// A command that a server hands on to a client program (the desktop client with the monitor
    /// MonitorId), which executes it in its own context.
    /// </summary>
    public interface IClientSideProcessor
    {
        Guid MonitorId { get; }

        bool HasResponse { get; }

        object Execute(ClientProcessorExecContext clientProcessorExecContext);
    }
}
