using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.ConfigProviding
{
    public static class ConfigProviderEnvelopes
    {
        /// <summary>The URL of the config storage on a server's address.</summary>
        public static string ConstructAddress(string ip, int port)
        {
            string scheme = NetworkProtocolSettings.GetProtocol() == NetworkProtocol.Https ? "https" : "http";
            return scheme + "://" + ip + ":" + port;
        }
    }
}
