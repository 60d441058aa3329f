using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Gardalor.Config
{
    /// <summary>The channels tree's queries and changes the config storage makes, under the names it calls them by.</summary>
    internal static class ChannelsConfigExtensions
    {
        public static ChannelsConfig GetDeepCopy(this ChannelsConfig channelsConfig)
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            return JsonConvert.DeserializeObject<ChannelsConfig>(JsonConvert.SerializeObject(channelsConfig, settings), settings);
        }

        public static bool HasSecObject(this ChannelsConfig channelsConfig, Guid secObjectId)
        {
            return channelsConfig.GetSecObject(secObjectId) != null;
        }

        /// <summary>Puts the folder, with what it holds, under the folder given.</summary>
        public static void AddSecObject(this ChannelsConfig channelsConfig, SecObject parent, SecObject secObject)
        {
            channelsConfig.AddSingleSecObject(parent, secObject);
        }

        public static void RemoveSecObjects(this ChannelsConfig channelsConfig, IEnumerable<Guid> secObjectIds)
        {
            foreach (Guid secObjectId in secObjectIds.ToList())
            {
                channelsConfig.RemoveSecObject(secObjectId);
            }
        }
    }
}
