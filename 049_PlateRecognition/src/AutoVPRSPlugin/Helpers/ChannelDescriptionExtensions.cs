using System.Collections.Generic;
using System.Linq;
using Gardalor;

namespace AutoVPRSPlugin.Helpers
{
    public static class ChannelDescriptionExtensions
    {
        /// <summary>The channels' names, comma separated.</summary>
        public static string GetCamerasString(this IEnumerable<ISecObjectOrChanelDescription> channels)
        {
            return string.Join(", ", channels.Select(channel => channel.Name));
        }
    }
}
