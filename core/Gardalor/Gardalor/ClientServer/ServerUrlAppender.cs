using System;
using System.Collections.Concurrent;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The URLs through which each server of a joined system is reached (its system's proxy server),
    /// by server id.
    /// </summary>
    public static class ServerUrlAppender
    {
        private static readonly ConcurrentDictionary<Guid, ServerUrls> Cache = new ConcurrentDictionary<Guid, ServerUrls>();

        public static void AddServerUrlsToCache(ServerUrls serverUrls, Guid serverId)
        {
            Cache[serverId] = serverUrls;
        }

        public static ServerUrls GetServerUrls(Guid serverId)
        {
            ServerUrls urls;
            return Cache.TryGetValue(serverId, out urls) ? urls : null;
        }

        public static bool HasServerUrls()
        {
            return !Cache.IsEmpty;
        }
    }
}
