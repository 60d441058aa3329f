using System;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Util;

namespace Gardalor.ConfigProviding
{
    /// <summary>
    /// Where a server (the config storage) answers: its HTTP and HTTPS URLs, local and external.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerLocation
    {
        public ServerLocation(string httpUrl, string httpsUrl)
            : this(httpUrl, httpsUrl, string.Empty, string.Empty)
        {
        }

        [Newtonsoft.Json.JsonConstructor]
        public ServerLocation(string httpUrl, string httpsUrl, string httpExternalUrl, string httpsExternalUrl)
        {
            HttpUrl = httpUrl ?? string.Empty;
            HttpsUrl = httpsUrl ?? string.Empty;
            HttpExternalUrl = httpExternalUrl ?? string.Empty;
            HttpsExternalUrl = httpsExternalUrl ?? string.Empty;
        }

        public ServerLocation(string host, int httpPort, int httpsPort)
            : this(Url(host, httpPort, NetworkProtocol.Http), Url(host, httpsPort, NetworkProtocol.Https))
        {
        }

        public ServerLocation(string host, int httpPort, int httpsPort, string externalHost, int httpExternalPort, int httpsExternalPort)
            : this(Url(host, httpPort, NetworkProtocol.Http), Url(host, httpsPort, NetworkProtocol.Https),
                Url(externalHost, httpExternalPort, NetworkProtocol.Http), Url(externalHost, httpsExternalPort, NetworkProtocol.Https))
        {
        }

        /// <summary>The external URLs are taken only when the server uses its external address.</summary>
        public ServerLocation(ServerNetworkInfo networkInfo)
            : this(Url(networkInfo.Ip, networkInfo.Port, NetworkProtocol.Http), Url(networkInfo.Ip, networkInfo.SslPort, NetworkProtocol.Https),
                networkInfo.UseExternalAddress ? Url(networkInfo.ExternalIp, networkInfo.ExternalPort, NetworkProtocol.Http) : string.Empty,
                networkInfo.UseExternalAddress ? Url(networkInfo.ExternalIp, networkInfo.ExternalSslPort, NetworkProtocol.Https) : string.Empty)
        {
        }

        public string HttpUrl { get; }

        public string HttpsUrl { get; }

        public string HttpExternalUrl { get; }

        public string HttpsExternalUrl { get; }

        public string GetServerUrl(NetworkProtocol protocol)
        {
            return protocol == NetworkProtocol.Https ? HttpsUrl : HttpUrl;
        }

        public string GetExternalServerUrl(NetworkProtocol protocol)
        {
            return protocol == NetworkProtocol.Https ? HttpsExternalUrl : HttpExternalUrl;
        }

        public bool IsAllUrlsEmpty()
        {
            return string.IsNullOrEmpty(HttpUrl) && string.IsNullOrEmpty(HttpsUrl)
                && string.IsNullOrEmpty(HttpExternalUrl) && string.IsNullOrEmpty(HttpsExternalUrl);
        }

        public override string ToString()
        {
            return HttpUrl + " " + HttpsUrl;
        }

        /// <summary>An empty host gives an empty URL.</summary>
        private static string Url(string host, int port, NetworkProtocol protocol)
        {
            return string.IsNullOrEmpty(host) ? string.Empty : UrlHelper.CreateUrl(host, port, protocol);
        }
    }
}
