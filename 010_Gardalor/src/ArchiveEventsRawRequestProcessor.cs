/*
 * Registers the raw request processor for the "archiveevents" request, which requires
 * authentication. All of its behaviour comes from SiteRawRequestProcessor, which receives the
 * platform services, settings cache and video server provider.
 */
using Gardalor.ClientServer;
using Gardalor.Config.ConfigProviding;
using Gardalor.VGC.VideoServer;

[RawRequestProcessorRegInfo(RequestName = "archiveevents", RequestProcessorType = typeof(ArchiveEventsRawRequestProcessor), NeedAuth = true)]
internal class ArchiveEventsRawRequestProcessor : SiteRawRequestProcessor
{
	public ArchiveEventsRawRequestProcessor( PlatformServicesProvider platformServicesProvider, IServerSettingsCache serverSettingsCache, VideoServerProvider videoServerProvider )
		: base( platformServicesProvider, serverSettingsCache, videoServerProvider )
	{
	}
}
