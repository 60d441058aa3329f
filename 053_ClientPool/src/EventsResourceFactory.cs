/*
 * Builds the pooled resource from general settings: a ServerConnector wrapped in an EventReceiver
 * polling at PollingPeriodMs, returned as a completed task that ignores cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

using ZkBioSecurity.Settings.GeneralSettings;

internal class EventsResourceFactory : CommonTools.Tools.SharedResource.IResourceFactory<EventReceiver, ZkBioSecurityGeneralSettings>
{
	public Task<EventReceiver> CreateResourceAsync(ZkBioSecurityGeneralSettings zkBioSecurityGeneralSettings, CancellationToken cancellationToken)
	{
		var helper = new ServerConnector(zkBioSecurityGeneralSettings);
		var poller = new EventReceiver(helper, zkBioSecurityGeneralSettings.PollingPeriodMs);
		return Task.FromResult<EventReceiver>(poller);
	}
}
