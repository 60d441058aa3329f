/*
 * Receives a remote client's report of a command result and passes it to a new CommandExecutor,
 * which is built from the injected server provider and config synchronizer. This method produces
 * no result of its own.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;

namespace ConfigStorage.RequestProcessors.RemoteClients
{
	[RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
	class ClientResponseRequestProcessor : RequestProcessor<RemoteClientCommandResultRequest>
	{
		private readonly ISingleServerConfigProvider _serverProvidingService;
		private readonly IConfigSynchronizer _configStorageService;

		public ClientResponseRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
		{
			// Only the server provider is null-checked. A null config synchronizer is passed
			// through to the executor unchanged.
			if (serverProvidingService == null)
			{
				throw new ArgumentNullException(nameof(serverProvidingService));
			}
			
			_serverProvidingService = serverProvidingService;
			_configStorageService = configStorageService;
		}

		protected override void ProcessRequestInternal(RemoteClientCommandResultRequest request)
		{
			var commandProcessor = new CommandExecutor(_serverProvidingService, _configStorageService); // создаем экземпляр перенаправителя
			commandProcessor.ProcessCommandResult(request.RemoteClientCommandResult);
		}
	}
}
