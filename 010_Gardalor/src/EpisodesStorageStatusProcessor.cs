/*
 * Exposes the archive service's storage status, without authentication, under the request name
 * episodes-storage-status.
 */
using Gardalor.ClientServer;
using Gardalor.Config;

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "episodes-storage-status", RequestProcessorType = typeof(EpisodesStorageStatusProcessor))]
class EpisodesStorageStatusProcessor : ArchiveServiceProxyRequestProcessor
{
	public EpisodesStorageStatusProcessor(ICommonConfigReader commonConfigReader) : base(commonConfigReader)
	{ }
	protected override string MapRequestToPath(string endPoint)
	{
		// Replaces every occurrence of the name, e.g. /episodes-storage-status becomes
		// /api/v1/storage-status.
		return endPoint.Replace("episodes-storage-status", "api/v1/storage-status");
	}
}
