/*
 * Base class for requests that send a command to a remote client. The subclass builds a
 * ClientSideProcessor from the request, and its arguments are validated. A valid processor is then
 * run through a new CommandExecutor with the request's auth info. The shared dependencies are
 * injected once through the constructor.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;

// ReSharper disable CheckNamespace
namespace ConfigStorage.RequestProcessors.RemoteClients
{
	abstract class RemoteClientCommandRequestProcessor<TRequestType> : RequestProcessor<TRequestType> where TRequestType : ServerRequest
	{
		protected abstract ClientSideProcessor GetClientCommandProcessor(TRequestType request);
		private readonly ISingleServerConfigProvider _serverProvidingService;
		private readonly IConfigSynchronizer _configStorageService;
		private readonly CommandProcessorExecContext _commandProcessorExecContext;

		protected RemoteClientCommandRequestProcessor(ISingleServerConfigProvider serverProvidingService,
			IConfigSynchronizer configStorageService,
			CommandProcessorExecContext commandProcessorExecContext)
		{
			if (serverProvidingService == null)
			{
				throw new ArgumentNullException(nameof(serverProvidingService));
			}

			_serverProvidingService = serverProvidingService;
			_configStorageService = configStorageService;
			_commandProcessorExecContext = commandProcessorExecContext;
		}

		protected override void ProcessRequestInternal(TRequestType request)
		{
			var commandProcessor = GetClientCommandProcessor(request);

			// Invalid arguments end the request silently: nothing is executed and no error is
			// raised here. The executor's result is discarded.
			if (commandProcessor.ValidateArguments())
			{
				var executor = new CommandExecutor(_serverProvidingService, _configStorageService);
				executor.Execute(commandProcessor, _commandProcessorExecContext, request.AuthInfo);
			}

		}
	}
}
