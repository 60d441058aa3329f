using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.Network
{
    /// <summary>The protocol the program uses for its server connections (NetworkProtocolSettings).</summary>
    public static class NetworkProtocolHelper
    {
        public static NetworkProtocol GetSupportedProtocol()
        {
            return NetworkProtocolSettings.GetProtocol();
        }
    }
}
