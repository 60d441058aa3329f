/*
 * Shows a text message on a remote client's monitor. The request's monitor id and message fill a
 * SetMessageOnMonitorProcessor, which the inherited flow validates and runs through a
 * CommandExecutor.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace ConfigStorage.RequestProcessors.RemoteClients
{
	[RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = true)]
	internal class SetMessageOnMonitorRequestProcessor : RemoteClientCommandRequestProcessor<SetMessageOnMonitorRequest>
	{
		public SetMessageOnMonitorRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService, CommandProcessorExecContext commandProcessorExecContext) 
			: base(serverProvidingService, configStorageService, commandProcessorExecContext)
		{
		}

		protected override ClientSideProcessor GetClientCommandProcessor(SetMessageOnMonitorRequest request)
		{
			// Both values pass straight through. Whether an empty message or a missing monitor is
			// accepted is decided by the processor's argument validation.
			var processor = new SetMessageOnMonitorProcessor
								{ 
									MonitorId = request.MonitorId, 
									Message = request.Message
								};
			return processor;
		}
	}
}
