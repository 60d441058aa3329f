/*
 * Owns one auto-collector that gathers ServerInfo for the given servers every 15 seconds through a
 * ServerInfoDynamicReceiver. CollectData requests an immediate collection, and Dispose stops the
 * collector.
 */
namespace Configurator.TabServers.OneServerInfo
{
    using System;
    using System.Collections.Generic;

    using Gardalor.ClientServer;
    using Gardalor.Config;
    using Gardalor.DynamicDataCollecting;
    using Gardalor.GUI.Annotations;

    internal class ServersConfigsDataCollectors : IDisposable
    {
        /// <summary>
        /// The polling period, in milliseconds, that is passed to the auto-collector.
        /// </summary>
        private const int DataCollectIntervalMs = 15000;

        public IDynamicDataCollector<ServerInfo> ServersInfoDataCollector { get; }

        public ServersConfigsDataCollectors([NotNull] IEnumerable<SecServer> allServers)
        {
            if (allServers == null)
            {
                throw new ArgumentNullException(nameof(allServers));
            }

            var serverInfoDynamicReceiver = new ServerInfoDynamicReceiver(allServers);
            this.ServersInfoDataCollector = new DynamicDataAutoCollector<ServerInfo>(serverInfoDynamicReceiver, DataCollectIntervalMs);
        }

        public void Dispose()
        {
            this.ServersInfoDataCollector?.Dispose();
        }

        public void CollectData()
        {
            // The returned task is not awaited, so this call returns at once and any collection
            // error stays inside the collector.
            this.ServersInfoDataCollector.CollectDataAsync();
        }
    }
}
