/*
 * Binds configuration channels that have no server to servers automatically and checks whether
 * camera licenses cover them. Candidate servers are those that are neither replication servers nor
 * video analytics servers, and unbound channels are enabled channels whose binding has an empty
 * server id. Automatic binding splits the channels evenly in list order and lets ChannelBalancer
 * veto the split; only after that does it write the bindings into the shared CommonConfig.
 * Problems are reported through ErrorDetected rather than as exceptions, and a separate path takes
 * whole bindings from CamerasToReservedServerDistributor.
 */
using Common;
using ServersConfigurator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;
using Configurator.Common;
using Localization.Strings;
using Localization.Strings.Configurator;

namespace Configurator.TabApplying
{
    internal class LicChannelsToServersAutoBinder : ILicChannelsToServersBinder
    {
        private readonly CommonConfig _commonConfig;
        public event Action<string> ErrorDetected;

        public LicChannelsToServersAutoBinder(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
        }

        public void BindChannelsToServersAutomatic()
        {
            var serversToBindWhich = GetServersForChannelsAutoBinding();
            var channelsToBind = GetUnbindedChannels();
            AutoBindChannelsByUniformLicenseDistribution(serversToBindWhich, channelsToBind);
        }

        /// <summary>
        /// Only ChannelsBindings is taken from the distributor's returned config; the rest of that
        /// config is discarded.
        /// </summary>
        public async Task BindChannelsToReservingServersAutomaticallyAsync()
        {
            var distributor = new CamerasToReservedServerDistributor();
            var config = await distributor.DistributeAsync(_commonConfig);
            _commonConfig.ChannelsBindings = config.ChannelsBindings;
        }

        /// <summary>
        /// Raises ErrorDetected with the limit message when the remaining licensed cameras on the
        /// candidate servers are fewer than the unbound channels. This method binds nothing.
        /// </summary>
        public void CheckUnbindedChannels()
        {
            var serversToBindWhich = GetServersForChannelsAutoBinding();
            var unbindedChannels = GetUnbindedChannels();

            if (CheckChannelsLicenseCount(serversToBindWhich, unbindedChannels.Count))
                return;

            var message = ServersConfigEditor.ChannelsLimitsExceeded;
            ErrorDetected?.Invoke(message);
        }

        /// <summary>
        /// Only channels that appear in ChannelsBindings are considered, so a channel with no
        /// binding entry is never returned.
        /// </summary>
        private List<SecChannel> GetUnbindedChannels()
        {
            var channels = new List<SecChannel>();
            foreach (var channelBinding in _commonConfig.ChannelsBindings)
            {
                var serverId = channelBinding.Value.ServerId;
                var channel = _commonConfig.ChannelsConfig.GetChannel(channelBinding.Key);
                if (serverId == Guid.Empty && channel.IsDisabled == false)
                    channels.Add(channel);
            }
            return channels;
        }

        private List<SecServer> GetServersForChannelsAutoBinding()
        {
            var servers = _commonConfig.Servers.Where(server => server.IsReplicationServer == false && !server.IsVideoAnalyticsServer()).ToList();
            return servers;
        }

        /// <summary>
        /// Example: 7 channels over 3 servers give 2 each with 1 left over. The first server takes
        /// channels 0-2, the second takes 3-4 and the third takes 5-6; leftovers go one apiece to
        /// the earliest servers.
        /// </summary>
        private void AutoBindChannelsByUniformLicenseDistribution(List<SecServer> serversToBindWhich, List<SecChannel> channelsToBind)
        {
            // A license shortfall returns without binding and without raising ErrorDetected. The
            // zero-server check matters when there are also no channels, because 0 >= 0 passes the
            // license check and the division below would otherwise fail.
            if (CheckChannelsLicenseCount(serversToBindWhich, channelsToBind.Count) == false)
                return;
            if (serversToBindWhich.Count == 0)
                return;
            var countCamerasForEachServer = channelsToBind.Count / serversToBindWhich.Count;
            var countRestCamerasAfterDistribution = (channelsToBind.Count - countCamerasForEachServer * serversToBindWhich.Count);

            var serverChannelsToBind = new Dictionary<SecServer, List<SecChannel>>();
            int currentChannelIndex = 0;
            foreach (var server in serversToBindWhich)
            {
                var serverChannels = new List<SecChannel>();
                for (var j = 0; j < countCamerasForEachServer; j++)
                    serverChannels.Add(channelsToBind[currentChannelIndex++]);
                if (countRestCamerasAfterDistribution > 0)
                {
                    serverChannels.Add(channelsToBind[currentChannelIndex++]);
                    countRestCamerasAfterDistribution--;
                }
                serverChannelsToBind.Add(server, serverChannels);
            }
            // Any balancer error cancels the whole distribution: each error is raised and no
            // channel is bound.
            var channelBalancer = new ChannelBalancer(serverChannelsToBind, _commonConfig);
            var balanceErrors = channelBalancer.Balance();
            if (balanceErrors.Count > 0)
            {
                foreach (var balanceError in balanceErrors)
                    ErrorDetected?.Invoke(balanceError);
                return;
            }

            foreach (var server in serverChannelsToBind.Keys)
            {
                foreach(var channel in serverChannelsToBind[server])
                    _commonConfig.BindChannelToServer(channel.Id, server.Id);
            }

        }

        /// <summary>
        /// Sums each server's MaxCameras minus the cameras already used on it, so a server over its
        /// limit contributes a negative amount. For example, server A with 10 max and 8 used plus
        /// server B with 5 max and 6 used leaves 1, so 2 new channels fail.
        /// </summary>
        private bool CheckChannelsLicenseCount(List<SecServer> servers, int newChannelsCount)
        {
            var availableChannelsCount = 0;
            foreach (var server in servers)
            {
                var usedLicParams = LicenseCheckHelper.GetUsedLicParams(_commonConfig, server.Id);
                var usedLicenseCameras = usedLicParams.MaxCameras;
                var restServerCameras= server.LicParams.MaxCameras - usedLicenseCameras;
                availableChannelsCount += restServerCameras;
            }
            return availableChannelsCount >= newChannelsCount;
        }
    }

    internal class LicenseCounter
    {
        public int MaxLicenseCount;
        public int UsedLicenseCount;

        public LicenseCounter()
        {
            MaxLicenseCount = 0;
            UsedLicenseCount = 0;
        }
    }
}
