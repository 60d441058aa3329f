/*
 * Request processors that hand requests on to other services. MonitoringProxyRequestProcessor
 * reads the common config on every request, refuses to work when the monitoring proxy is disabled,
 * and forwards the request to the monitoring server's api URL, blocking until the fetch ends. The
 * other classes inherit from ArchiveServiceProxyRequestProcessor and only supply how the incoming
 * URL is rewritten into an archive service path; each is registered under its own request name and
 * needs no authentication.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RawProcessors;
using Gardalor.Config;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;
using System.Threading.Tasks;

/// <summary>
/// Abstract, and the only thing it asks of subclasses is a constructor argument; the whole proxy
/// flow is in ProcessRequest.
/// </summary>
abstract class MonitoringProxyRequestProcessor : HttpHandlerBase
{
    private readonly ICommonConfigReader _commonConfigReader;

    protected MonitoringProxyRequestProcessor(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
    }

    public override void ProcessRequest()
    {
        // Config is read per request, so changes to the proxy switch or monitoring URL apply to
        // the next request.
        var commonConfig = _commonConfigReader.GetCommonConfig();
        MonitoringInfo monitoringInfo = commonConfig.MonitoringInfo;
        if (!monitoringInfo.ProxySettings.IsProxyServerEnabled)
        {
            throw new RequestProcessorException("Proxy server for monitoring is disabled");
        }

        // Requests are sent under the api path of the configured monitoring URL.
        var monitoringBaseUrl = UrlHelper.CombineUrl(monitoringInfo.MonitoringUrl, new[] { "api" });
        var localMonitoringUrls = new ServerUrls(monitoringBaseUrl);
        var fetcher = new MonitoringClient(GetContext());

        async Task<bool> Fetch()
        {
            return await fetcher.FetchProxyRequest(localMonitoringUrls, null);
        }

        // The async fetch is run synchronously; a false result becomes a RequestProcessorException
        // rather than a status code written here.
        var isSuccess = TaskLauncher.RunTaskSynchronously(Fetch);
        if (!isSuccess)
        {
            throw new RequestProcessorException("Internal error during proxy request to monitoring server");
        }
    }
}

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "drives", RequestProcessorType = typeof(DrivesRequestProcessor))]
class DrivesRequestProcessor : ArchiveServiceProxyRequestProcessor
{
    public DrivesRequestProcessor(ICommonConfigReader commonConfigReader) : base(commonConfigReader)
    {
    }

    protected override string MapRequestToPath(string url)
    {
        // Replace rewrites every occurrence of "drives" in the URL, so "/drives?x=1" becomes
        // "/api/v1/drives?x=1".
        return url.Replace("drives", "api/v1/drives");
    }
}

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "episode-fragments",
    RequestProcessorType = typeof(EpisodeFragmentsRequestProcessor))]
class EpisodeFragmentsRequestProcessor : ArchiveServiceProxyRequestProcessor
{
    public EpisodeFragmentsRequestProcessor(ICommonConfigReader commonConfigReader) : base(commonConfigReader)
    {
    }

    protected override string MapRequestToPath(string url)
    {
        return url.Replace("episode-fragments", "api/v1/episode-fragments");
    }
}

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "archive-service-graphql",
    RequestProcessorType = typeof(ArchiveServiceGraphqlRequestProcessor))]
class ArchiveServiceGraphqlRequestProcessor : ArchiveServiceProxyRequestProcessor
{
    public ArchiveServiceGraphqlRequestProcessor(ICommonConfigReader commonConfigReader) : base(commonConfigReader)
    {
    }

    protected override string MapRequestToPath(string url)
    {
        return url.Replace("archive-service-graphql", "api/v1/graphql");
    }
}

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "archive-service-ping",
    RequestProcessorType = typeof(ArchiveServicePingRequestProcessor))]
class ArchiveServicePingRequestProcessor : ArchiveServiceProxyRequestProcessor
{
    public ArchiveServicePingRequestProcessor(ICommonConfigReader commonConfigReader) : base(commonConfigReader)
    {
    }

    protected override string MapRequestToPath(string url)
    {
        // Public ping requests are mapped to the archive service's ping-with-auth endpoint.
        return url.Replace("archive-service-ping", "api/v1/ping-with-auth");
    }
}
