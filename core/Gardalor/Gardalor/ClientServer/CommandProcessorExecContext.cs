using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>What an outside command runs with on the server: the server's log and its common config.</summary>
    public class CommandProcessorExecContext
    {
        public CommandProcessorExecContext(ICommonConfigReader commonConfigReader)
        {
            CommonConfigReader = commonConfigReader;
        }

        public IMcLogger Logger { get; } = LoggerFactory.GetLogger("ExternalCommands");

        public ICommonConfigReader CommonConfigReader { get; }
    }
}
