using System;
using Gardalor.ConfigProviding;
using Gardalor.Util;

namespace Gardalor.Config
{
    /// <summary>
    /// A server's addresses as the config stores them: host and HTTP/HTTPS ports, and the external
    /// host and ports used when the server is reached through an external address.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerNetworkInfo
    {
        public ServerNetworkInfo()
        {
        }

        public ServerNetworkInfo(ServerLocation location, bool useExternalAddress)
        {
            Ip = location.HttpUrl.GetHostFromUrl();
            Port = location.HttpUrl.GetPortFromUrl(0);
            SslPort = location.HttpsUrl.GetPortFromUrl(0);
            ExternalIp = location.HttpExternalUrl.GetHostFromUrl();
            ExternalPort = location.HttpExternalUrl.GetPortFromUrl(0);
            ExternalSslPort = location.HttpsExternalUrl.GetPortFromUrl(0);
            UseExternalAddress = useExternalAddress;
        }

        public string Ip { get; set; }

        public int Port { get; set; }

        public int SslPort { get; set; }

        public string ExternalIp { get; set; }

        public int ExternalPort { get; set; }

        public int ExternalSslPort { get; set; }

        public bool UseExternalAddress { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ServerNetworkInfo;
            return other != null && Ip == other.Ip && Port == other.Port && SslPort == other.SslPort
                && ExternalIp == other.ExternalIp && ExternalPort == other.ExternalPort
                && ExternalSslPort == other.ExternalSslPort && UseExternalAddress == other.UseExternalAddress;
        }

        public override int GetHashCode()
        {
            return (Ip ?? string.Empty).GetHashCode() ^ Port ^ (SslPort << 16);
        }
    }
}
