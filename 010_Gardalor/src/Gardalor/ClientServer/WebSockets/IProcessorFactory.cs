namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Makes the command processor of a command type for a connection.
    /// </summary>
    public interface IProcessorFactory
    {
        /// <summary>A factory of its own for one connection's registry.</summary>
        IProcessorFactory CreateInstance();

        IActiveCommandProcessor Create(CommandType commandType, IConnectionController connectionController);
    }
}
