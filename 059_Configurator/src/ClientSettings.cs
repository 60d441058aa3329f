using Gardalor.ClientServer;
using Gardalor.Config;

namespace Configurator
{
    /// <summary>How the configurator connects to servers.</summary>
    internal static class ClientSettings
    {
        /// <summary>The protocol of the configurator's server connections (NetworkProtocolSettings).</summary>
        public static NetworkProtocol GetServerProtocol()
        {
            return NetworkProtocolSettings.GetProtocol();
        }
    }
}
