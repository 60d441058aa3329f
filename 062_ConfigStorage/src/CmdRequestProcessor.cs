/*
 * Registers the same command handling under the request name "cmd", reusing all of
 * CommandRequestProcessor; only the constructor's parameter order differs, and it forwards every
 * dependency unchanged.
 */
using Gardalor.ClientServer;

// ReSharper disable once CheckNamespace
[RawRequestProcessorRegInfo(NeedAuth = true,RequestName = "cmd", RequestProcessorType = typeof(CmdRequestProcessor))]
class CmdRequestProcessor : CommandRequestProcessor
{
	public CmdRequestProcessor(ISingleServerConfigProvider serverProvidingService,
		IConfigSynchronizer configStorageService,
		CommandProcessorExecContext commandProcessorExecContext, CommandProcessorLocator requestProcessorLocator, Gardalor.Config.IAuthorizator authorizator) : base(
		serverProvidingService, commandProcessorExecContext, configStorageService, requestProcessorLocator, authorizator)
	{
	}
}
