using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// The base of the [CommandProcessor] classes: reads each command of its type from its JSON and
    /// processes it; a command that fails is answered with a failed response carrying the error.
    /// </summary>
    public abstract class BaseCommandProcessor<TCommand> : IActiveCommandProcessor where TCommand : BaseClientCommand
    {
        private readonly IMcLogger _logger = LoggerFactory.GetLogger("WsCommandProcessors");

        protected BaseCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory)
        {
            ConnectionController = connectionController;
            CommandResponseFactory = commandResponseFactory;
        }

        protected IConnectionController ConnectionController { get; }

        protected ICommandResponseFactory CommandResponseFactory { get; }

        public virtual void Initialize()
        {
        }

        public virtual Task ReleaseAsync()
        {
            return Task.CompletedTask;
        }

        public async Task ProcessCommandAsync(string commandJson)
        {
            TCommand command = JsonConvert.DeserializeObject<TCommand>(commandJson);
            try
            {
                await ProcessCommandAsync(command);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Error processing the web socket command " + command.CommandType);
                await ConnectionController.SendResponseAsync(CommandResponseFactory.CreateFailedCommandResponse(ex.Message, command));
            }
        }

        protected abstract Task ProcessCommandAsync(TCommand command);
    }
}
