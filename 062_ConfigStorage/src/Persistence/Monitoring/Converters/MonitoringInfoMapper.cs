/*
 * Converts monitoring settings between the stored config and their REST description.
 * ToRestMonitoringInfo copies stored values out. ModifyConfig writes a REST description back into
 * the MonitoringInfo and proxy settings held by the given CommonConfig, and checks the proxy
 * server id against the config's servers.
 */
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.System;
using System.Linq;

namespace Persistence.Monitoring.Converters
{
    class MonitoringInfoMapper
    {
        public RestMonitoringInfoDescription ToRestMonitoringInfo(MonitoringInfo monitoringInfo)
        {
            var restMonitoringSettings = new RestMonitoringProxySettings
            {
                ProxyServerEnabled = monitoringInfo.ProxySettings.IsProxyServerEnabled,
                ProxyServerId = monitoringInfo.ProxySettings.ProxyServerId
            };

            // The push interval is stored in milliseconds and exposed in seconds, so a stored
            // 30000 comes out as 30.
            return new RestMonitoringInfoDescription
            {
                MonitoringEnabled = monitoringInfo.MonitoringIsEnabled,
                Password = monitoringInfo.MonitoringPass,
                MonitoringUrl = monitoringInfo.MonitoringUrl,
                ServerIds = monitoringInfo.ServerForMonitoring,
                MonitoringPushIntervalSeconds = monitoringInfo.MonitoringPushIntervalMs / 1000,
                MonitoringNewServerEnabled = monitoringInfo.MonitoringNewServerEnabled,
                ProxySettings = restMonitoringSettings
            };
        }

        /// <summary>
        /// Nullable flags are applied only when set, and the other fields are always overwritten.
        /// If the proxy server check fails it throws after the earlier fields are already written.
        /// </summary>
        public void ModifyConfig(CommonConfig config, RestMonitoringInfoDescription restMonitoringInfo)
        {
            var monitoringInfo = config.MonitoringInfo;

            if (restMonitoringInfo.MonitoringEnabled != null)
            {
                monitoringInfo.MonitoringIsEnabled = restMonitoringInfo.MonitoringEnabled.Value;
            }

            if (restMonitoringInfo.MonitoringNewServerEnabled != null)
            {
                monitoringInfo.MonitoringNewServerEnabled = restMonitoringInfo.MonitoringNewServerEnabled.Value;
            }

            // These are copied even when absent from the request; an interval of 15 seconds is
            // stored as 15000.
            monitoringInfo.MonitoringPass = restMonitoringInfo.Password;
            monitoringInfo.MonitoringUrl = restMonitoringInfo.MonitoringUrl;
            monitoringInfo.MonitoringPushIntervalMs = restMonitoringInfo.MonitoringPushIntervalSeconds * 1000;

            // When IncludeAllServers is set, ServerIds is ignored and the list is rebuilt from
            // every server id now in the config.
            if (restMonitoringInfo.IncludeAllServers == true)
            {
                var serversId = config.Servers.Select(server => server.Id).ToList();
                monitoringInfo.ServerForMonitoring = serversId;
            }
            else
            {
                monitoringInfo.ServerForMonitoring = restMonitoringInfo.ServerIds;
            }

            // Without proxy settings in the request, the stored proxy settings stay unchanged.
            if (restMonitoringInfo.ProxySettings == null)
            {
                return;
            }

            var restProxySettings = restMonitoringInfo.ProxySettings;
            var proxySettings = monitoringInfo.ProxySettings;

            if (restProxySettings.ProxyServerEnabled != null)
            {
                proxySettings.IsProxyServerEnabled = restProxySettings.ProxyServerEnabled.Value;
            }

            // A disabled proxy keeps its stored ProxyServerId. When the flag is absent, the id is
            // still looked up and written.
            if (restProxySettings.ProxyServerEnabled == false)
            {
                return;
            }

            var stayServer = config.GetServer(restProxySettings.ProxyServerId);
            if (stayServer == null)
            {
                throw new RestParsingException($"Server with id {restProxySettings.ProxyServerId} not found in config");
            }

            proxySettings.ProxyServerId = restProxySettings.ProxyServerId;
        }
    }
}
