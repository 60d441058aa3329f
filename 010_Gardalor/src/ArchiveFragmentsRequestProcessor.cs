/*
 * Registers a raw request processor under the name "archivefragments" that needs authentication
 * but no license. All of its behaviour comes from SiteRawRequestProcessor, and its constructor
 * passes the three services to that base unchanged.
 */
using Gardalor.ClientServer;
using Gardalor.Config.ConfigProviding;

[RawRequestProcessorRegInfo(
    NeedAuth = true,
    RequestName = "archivefragments",
    RequestProcessorType = typeof(ArchiveFragmentsRequestProcessor),
    NeedLicense = false)]
internal class ArchiveFragmentsRequestProcessor : SiteRawRequestProcessor
{
    public ArchiveFragmentsRequestProcessor(
        PlatformServicesProvider platformServicesProvider,
        IServerSettingsCache serverSettingsCache,
        VideoServerProvider videoServerProvider) :
        base (platformServicesProvider, serverSettingsCache, videoServerProvider)
    {
    }
}
