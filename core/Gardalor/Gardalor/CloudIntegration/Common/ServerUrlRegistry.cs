using System.Collections.Concurrent;
using Gardalor.ClientServer;

namespace Gardalor.CloudIntegration.Common
{
    /// <summary>
    /// Whether each proxy (a joined system's server) could be reached; a merge of its config resets it to
    /// reachable.
    /// </summary>
    public class ServerUrlRegistry
    {
        private readonly ConcurrentDictionary<ServerUrls, bool> _unreachable = new ConcurrentDictionary<ServerUrls, bool>();

        public void ResetProxyStatus(ServerUrls proxyUrls)
        {
            _unreachable[proxyUrls] = false;
        }

        public void SetProxyUnreachable(ServerUrls proxyUrls)
        {
            _unreachable[proxyUrls] = true;
        }

        public bool IsProxyUnreachable(ServerUrls proxyUrls)
        {
            bool unreachable;
            return _unreachable.TryGetValue(proxyUrls, out unreachable) && unreachable;
        }
    }
}
