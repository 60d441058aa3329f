using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;

namespace ServersConfigurator
{
    /// <summary>
    /// Gives every enabled channel that runs on a server and has no reserving server one, spreading
    /// the channels evenly over the other servers that can reserve (neither replication nor video
    /// analytics servers), each within its camera licence. It works on a copy of the config.
    /// </summary>
    internal class CamerasToReservedServerDistributor
    {
        public Task<CommonConfig> DistributeAsync(CommonConfig commonConfig)
        {
            return Task.Run(() => Distribute(commonConfig.GetDeepCopy()));
        }

        private static CommonConfig Distribute(CommonConfig config)
        {
            var reservingServers = config.Servers
                .Where(server => !server.IsReplicationServer && !server.IsVideoAnalyticsServer())
                .ToList();
            var reservedCount = reservingServers.ToDictionary(
                server => server.Id,
                server => config.ChannelsBindings.Values.Count(bindings => bindings.ReservedServerId == server.Id));

            foreach (var channelBinding in config.ChannelsBindings)
            {
                var bindings = channelBinding.Value;
                var channel = config.ChannelsConfig.GetChannel(channelBinding.Key);
                if (channel == null || channel.IsDisabled || bindings.ServerId == Guid.Empty || bindings.ReservedServerId != Guid.Empty)
                {
                    continue;
                }

                var target = reservingServers
                    .Where(server => server.Id != bindings.ServerId && reservedCount[server.Id] < server.LicParams.MaxCameras)
                    .OrderBy(server => reservedCount[server.Id])
                    .FirstOrDefault();
                if (target == null)
                {
                    continue;
                }

                bindings.ReservedServerId = target.Id;
                reservedCount[target.Id]++;
            }

            return config;
        }
    }
}
