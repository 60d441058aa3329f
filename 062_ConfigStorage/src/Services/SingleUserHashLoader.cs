using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.Monitoring;
using Newtonsoft.Json;

/// <summary>
/// Hands the system's structure (the monitored servers) to the monitoring server after each save of the
/// config: a POST of its JSON to the monitoring URL, when monitoring is on. A monitoring server that
/// can't be reached is written to the log.
/// </summary>
internal class SingleUserHashLoader : IMonitoringPusher
{
    private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

    public SingleUserHashLoader(ServersUrlAvailabilityMonitor serversUrlAvailabilityMonitor, TimeZoneCache timeZoneCache)
    {
    }

    public async Task<bool> TryPushMonitoringInfoAsync(CommonConfig commonConfig)
    {
        MonitoringInfo monitoringInfo = commonConfig.MonitoringInfo;
        if (monitoringInfo == null || !monitoringInfo.MonitoringIsEnabled || string.IsNullOrEmpty(monitoringInfo.MonitoringUrl))
        {
            return false;
        }
        var structure = new MonitoringStructureInfo
        {
            Servers = commonConfig.Servers.Where(server => monitoringInfo.ServerForMonitoring.Contains(server.Id))
                .Select(server => new MonitoringServerInfo { ServerId = server.Id, Name = server.Name }).ToList()
        };
        try
        {
            var content = new StringContent(JsonConvert.SerializeObject(structure), Encoding.UTF8, "application/json");
            using (HttpResponseMessage answer = await Client.PostAsync(monitoringInfo.MonitoringUrl, content).ConfigureAwait(false))
            {
                return answer.IsSuccessStatusCode;
            }
        }
        catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is UriFormatException)
        {
            Loggers.LogExceptionInfo(ex, "The monitoring server " + monitoringInfo.MonitoringUrl + " can't be reached");
            return false;
        }
    }
}
