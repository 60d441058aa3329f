using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>
    /// A command that a server hands on to a client program, which executes it in its own context.
    /// </summary>
    public interface IClientSideProcessor
    {
        bool HasResponse { get; }

        object Execute(ClientProcessorExecContext clientProcessorExecContext);
    }
}
