using Gardalor.ClientServer;

namespace Gardalor.Config
{
    /// <summary>SecServer's queries under the static form some callers use.</summary>
    public static class SecServerExtensions
    {
        public static ServerUrls GetServerUrls(SecServer server, NetworkProtocol protocol)
        {
            return server.GetServerUrls(protocol);
        }

        /// <summary>The server's URLs over plain HTTP.</summary>
        public static ServerUrls GetServerUrls(SecServer server)
        {
            return server.GetServerUrls(NetworkProtocol.Http);
        }

        public static bool IsVideoAnalyticsServer(SecServer server)
        {
            return server.IsVideoAnalyticsServer();
        }
    }
}
