/*
 * Replaces the config's multicast group intervals with one fixed range, then walks the
 * multicast-enabled channels in order. A channel whose current group is still free in that range
 * claims it; otherwise it receives the next free group from MulticastIntervalsFinder. When no free
 * group is found, the channel keeps its group.
 */
using Gardalor.Config;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabApplying
{
    internal static class MulticastHelper
    {
        public static void SetChannelsMulticastGroups(CommonConfig config)
        {
            var groups = new List<string>() { "224.2.2.1-224.2.250.250" };
            config.MulticastGroupIntervals = groups;
            var intervalsFinder = new MulticastIntervalsFinder(config.MulticastGroupIntervals);
            string freeGroup = default(string);

            var usingMulticastChannels = config.ChannelsConfig.SecChannels.Where(x => x.MulticastEnabled);
            foreach (var channel in usingMulticastChannels)
            {
                if (intervalsFinder.IsFreeGroup(channel.MulticastGroup))
                {
                    intervalsFinder.SetFreeGroup(channel.MulticastGroup);
                    continue;
                }
                if (intervalsFinder.TryGetFreeGroup(ref freeGroup))
                    channel.MulticastGroup = freeGroup;
            }
        }
    }
}
