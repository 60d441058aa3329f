using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;
using Gardalor.Config;

/// <summary>
/// Runs an outside command where it belongs. A command for a desktop client goes to the server the client
/// of its monitor is connected to, as the config storage's list of connected clients says; that server
/// delivers it over its client connection, which no part here holds, so a client on this server can't be
/// reached. Any other command runs here.
/// </summary>
internal class CommandExecutor
{
    private readonly ISingleServerConfigProvider _serverProvidingService;
    private readonly IConfigSynchronizer _configStorageService;

    public CommandExecutor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
    {
        _serverProvidingService = serverProvidingService;
        _configStorageService = configStorageService;
    }

    public object Execute(IClientSideProcessor processor, CommandProcessorExecContext context, AuthInfo authInfo)
    {
        return Execute((ExternalCommandProcessor)processor, context, authInfo);
    }

    public object Execute(ClientSideProcessor processor, CommandProcessorExecContext context, AuthInfo authInfo)
    {
        return Execute((ExternalCommandProcessor)processor, context, authInfo);
    }

    public object Execute(ExternalCommandProcessor processor, CommandProcessorExecContext context, AuthInfo authInfo)
    {
        var clientSideProcessor = processor as ClientSideProcessor;
        if (clientSideProcessor == null)
        {
            return processor.Execute(context);
        }
        ServerRemoteClientsInfo server = GetRemoteClientsInfo().Servers
            .FirstOrDefault(clients => clients.Clients.Any(client => client.MonitorId == clientSideProcessor.MonitorId));
        Guid ownId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
        if (server == null || server.ServerId == ownId)
        {
            throw new ClientNotFoundExecuteException("No desktop client with the monitor " + clientSideProcessor.MonitorId + " can be reached");
        }
        SecServer secServer = _configStorageService.ConfigProvider.GetConfig().GetServer(server.ServerId);
        if (secServer == null)
        {
            throw new ClientNotFoundExecuteException("The server " + server.ServerId + " of the monitor " + clientSideProcessor.MonitorId + " is not in the config");
        }
        var request = new RedirectClientSideProcessorRequest(secServer.GetServerUrls(NetworkProtocol.Http), authInfo, clientSideProcessor);
        return ArchiveConnection.ExecuteRequest(request);
    }

    /// <summary>A desktop client's answer to a command is written to the log.</summary>
    public void ProcessCommandResult(RemoteClientCommandResult result)
    {
        Loggers.ServerLogger.LogInfo("The client of the monitor " + result?.MonitorId + " answered: " + result?.Result);
    }

    private SystemRemoteClientsInfo GetRemoteClientsInfo()
    {
        return _serverProvidingService.StorageProvider.IsStorageAvailable()
            ? _configStorageService.ConfigProvider.GetRemoteClientsInfo()
            : _serverProvidingService.StorageProvider.GetServerConnection().ReceiveRemoteClientsInfo();
    }
}
