using System.Threading;
using System.Threading.Tasks;

using ZkBioSecurity.Settings.GeneralSettings;

internal class EventsResourceFactory : CommonTools.Tools.SharedResource.IResourceFactory<EventsClient, ZkBioSecurityGeneralSettings>
{
	/// <summary>
	/// Creation is synchronous; the token is not observed here.
	/// </summary>
	public Task<EventsClient> CreateResourceAsync(ZkBioSecurityGeneralSettings zkBioSecurityGeneralSettings, CancellationToken cancellationToken)
	{
		var helper = new EventsConnection(zkBioSecurityGeneralSettings);
		var poller = new EventsClient(helper, zkBioSecurityGeneralSettings.PollingPeriodMs);
		return Task.FromResult<EventsClient>(poller);
	}
}
