using Gardalor.ClientServer;

namespace Gardalor.Config
{
    /// <summary>The protocol the client uses to reach servers (Http unless set).</summary>
    public static class NetworkProtocolSettings
    {
        private static volatile NetworkProtocol _protocol = NetworkProtocol.Http;

        public static NetworkProtocol GetProtocol()
        {
            return _protocol;
        }

        /// <summary>GetProtocol under the name some callers use.</summary>
        public static NetworkProtocol GetNetworkProtocol()
        {
            return GetProtocol();
        }

        public static void SetProtocol(NetworkProtocol protocol)
        {
            _protocol = protocol;
        }
    }
}
