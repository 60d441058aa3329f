/*
 * Sends view settings to a remote client's monitor by wrapping the request's view info and monitor
 * id in a SetViewInfoProcessor, which the base class validates and executes.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace ConfigStorage.RequestProcessors.RemoteClients
{
	[RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = true)]
	class SetViewInfoRequestProcessor : RemoteClientCommandRequestProcessor<SetViewInfoRemoteClientCommandRequest>
	{
		public SetViewInfoRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService, CommandProcessorExecContext commandProcessorExecContext) 
			: base(serverProvidingService, configStorageService, commandProcessorExecContext)
		{
		}

		protected override ClientSideProcessor GetClientCommandProcessor(SetViewInfoRemoteClientCommandRequest request)
		{
			// This follows the grid request: the info goes through the constructor and the monitor
			// id is set afterwards.
			var processor = new SetViewInfoProcessor(request.ViewInfo) 
								{ MonitorId = request.MonitorId };
			return processor;
		}
	}
}
