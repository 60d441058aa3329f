namespace Gate.VideoBridge.Common
{
    internal static class NetHelper
    {
        /// <summary>The server's address for requests: http://host:port.</summary>
        public static string GetUrl(string host, int port)
        {
            return "http://" + host + ":" + port;
        }
    }
}
