using System.Text;
using System.Threading.Tasks;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;
using Newtonsoft.Json;

namespace Gardalor.Network.WebSockets.CommandProcessors
{
    /// <summary>The config storage server's answer to the client connection commands of the system's servers (signed in with the system account).</summary>
    internal abstract class ClientConnectionsCommandProcessor<TCommand> : BaseCommandProcessor<TCommand> where TCommand : BaseClientCommand
    {
        private readonly IAuthorizator _authorizator;

        protected ClientConnectionsCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory,
            StorageClientConnectionsService connections, IAuthorizator authorizator)
            : base(connectionController, commandResponseFactory)
        {
            Connections = connections;
            _authorizator = authorizator;
        }

        protected StorageClientConnectionsService Connections { get; }

        protected override async Task ProcessCommandAsync(TCommand command)
        {
            if (!_authorizator.AuthenticateSuperUser(ConnectionController.GetAuthInfo()))
            {
                await ConnectionController.SendResponseAsync(CommandResponseFactory.CreateFailedCommandResponse("Only the system's servers tell their client connections", command));
                return;
            }
            await ConnectionController.SendResponseAsync(new CommandResponse(command.RequestId, command.CommandType, MessageCode.Ok, Process(command)));
        }

        /// <summary>The answer's data.</summary>
        protected abstract byte[] Process(TCommand command);
    }

    [CommandProcessor(CommandType.TryAddClientConnection)]
    internal class TryAddClientConnectionCommandProcessor : ClientConnectionsCommandProcessor<TryAddClientConnectionCommand>
    {
        public TryAddClientConnectionCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory,
            StorageClientConnectionsService connections, IAuthorizator authorizator)
            : base(connectionController, commandResponseFactory, connections, authorizator)
        {
        }

        protected override byte[] Process(TryAddClientConnectionCommand command)
        {
            var response = new TryAddClientConnectionResponse { IsAddedClientConnection = Connections.TryAddClientConnection(command.ServerId, command.ClientId, command.UserName) };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response));
        }
    }

    [CommandProcessor(CommandType.RemoveClientsConnections)]
    internal class RemoveClientsConnectionsCommandProcessor : ClientConnectionsCommandProcessor<RemoveClientsConnectionsCommand>
    {
        public RemoveClientsConnectionsCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory,
            StorageClientConnectionsService connections, IAuthorizator authorizator)
            : base(connectionController, commandResponseFactory, connections, authorizator)
        {
        }

        protected override byte[] Process(RemoveClientsConnectionsCommand command)
        {
            Connections.RemoveClientConnections(command.ServerId, command.Connections);
            return null;
        }
    }

    [CommandProcessor(CommandType.ForceAddClientConnections)]
    internal class ForceAddClientConnectionsCommandProcessor : ClientConnectionsCommandProcessor<ForceAddClientConnectionsCommand>
    {
        public ForceAddClientConnectionsCommandProcessor(IConnectionController connectionController, ICommandResponseFactory commandResponseFactory,
            StorageClientConnectionsService connections, IAuthorizator authorizator)
            : base(connectionController, commandResponseFactory, connections, authorizator)
        {
        }

        protected override byte[] Process(ForceAddClientConnectionsCommand command)
        {
            Connections.SetClientConnections(command.ServerId, command.Connections);
            return null;
        }
    }
}
