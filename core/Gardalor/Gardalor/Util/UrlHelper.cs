using System;
using System.Net;
using Gardalor.ClientServer;

namespace Gardalor.Util
{
    /// <summary>
    /// Server addresses written as URLs ("http://host:port"): their parts, and URLs made from parts.
    /// </summary>
    public static class UrlHelper
    {
        public static string CreateUrl(string host, int port, NetworkProtocol protocol)
        {
            string scheme = protocol == NetworkProtocol.Https ? "https" : "http";
            return scheme + "://" + host + ":" + port;
        }

        /// <summary>The host of a URL; a text without a scheme is read as "host[:port]".</summary>
        /// <summary>The web socket address of an HTTP address: ws:// for http://, wss:// for https://.</summary>
        public static string GetWebSocketUrl(string httpUrl)
        {
            string url = (httpUrl ?? string.Empty).TrimEnd('/');
            if (url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return "wss://" + url.Substring(8);
            }
            return url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? "ws://" + url.Substring(7) : url;
        }

        public static string GetHostFromUrl(this string url)
        {
            Uri uri = ToUri(url);
            return uri == null ? string.Empty : uri.Host;
        }

        /// <summary>The port the URL names, or defaultPort when it names none or cannot be read.</summary>
        public static int GetPortFromUrl(this string url, int defaultPort)
        {
            Uri uri = ToUri(url);
            if (uri == null || uri.IsDefaultPort && !HasExplicitPort(url))
            {
                return defaultPort;
            }
            return uri.Port;
        }

        /// <summary>Https for an https URL, else Http.</summary>
        /// <summary>The host and port of an address ("host:port" or a URL); GardalorException when it names none.</summary>
        public static Tuple<string, int> GetHostAndPortFromUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrWhiteSpace(url)
                || !(Uri.TryCreate(url, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host) && !uri.IsFile
                     || Uri.TryCreate("http://" + url, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host)))
            {
                throw new GardalorException("Not a network address: " + url);
            }
            return Tuple.Create(uri.Host, uri.Port);
        }

        public static NetworkProtocol GetNetworkProtocolFromUrl(string url)
        {
            Uri uri = ToUri(url);
            return uri != null && uri.Scheme == Uri.UriSchemeHttps ? NetworkProtocol.Https : NetworkProtocol.Http;
        }

        public static bool IsUrl(string url)
        {
            return ToUri(url) != null;
        }

        /// <summary>True when the URL's host is this machine's loopback name or address.</summary>
        public static bool IsLocalHostUrl(string url)
        {
            return GetHostFromUrl(url).IsLocalHost();
        }

        /// <summary>True for "localhost" and loopback addresses (127.x.x.x, ::1).</summary>
        public static bool IsLocalHost(this string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }
            host = host.Trim('[', ']');
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress address;
            return IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address);
        }

        /// <summary>
        /// The host or the port of a device's address ("host", "host:port", "[IPv6]", "[IPv6]:port", with or
        /// without a scheme); the default when the address has no such part. An IPv6 host comes without brackets.
        /// </summary>
        public static string GetAddrPointPart(string addressPoint, AddrPointPart part, string defaultValue)
        {
            if (string.IsNullOrWhiteSpace(addressPoint))
            {
                return defaultValue;
            }

            string address = addressPoint.Trim();
            int schemeEnd = address.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                address = address.Substring(schemeEnd + 3);
            }

            int pathStart = address.IndexOf('/');
            if (pathStart >= 0)
            {
                address = address.Substring(0, pathStart);
            }

            string host;
            string port = null;
            if (address.StartsWith("["))
            {
                int closing = address.IndexOf(']');
                host = closing < 0 ? address.Substring(1) : address.Substring(1, closing - 1);
                if (closing >= 0 && closing + 1 < address.Length && address[closing + 1] == ':')
                {
                    port = address.Substring(closing + 2);
                }
            }
            else if (address.IndexOf(':') != address.LastIndexOf(':'))
            {
                // A bare IPv6 address: all colons belong to the host.
                host = address;
            }
            else
            {
                int colon = address.IndexOf(':');
                host = colon < 0 ? address : address.Substring(0, colon);
                port = colon < 0 ? null : address.Substring(colon + 1);
            }

            string result = part == AddrPointPart.Port ? port : host;
            return string.IsNullOrEmpty(result) ? defaultValue : result;
        }

        public static Uri ToUri(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            url = url.Trim();
            if (!url.Contains("://"))
            {
                url = "http://" + url;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host) ? uri : null;
        }

        private static bool HasExplicitPort(string url)
        {
            string rest = url.Contains("://") ? url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3) : url;
            int slash = rest.IndexOf('/');
            if (slash >= 0)
            {
                rest = rest.Substring(0, slash);
            }
            int bracket = rest.LastIndexOf(']');
            return rest.IndexOf(':', bracket + 1) >= 0;
        }

        /// <summary>The base URL with the parts after it, joined by single slashes.</summary>
        public static string CombineUrl(string baseUrl, params string[] parts)
        {
            string url = (baseUrl ?? string.Empty).TrimEnd('/');
            foreach (string part in parts)
            {
                url += "/" + part.Trim('/');
            }
            return url;
        }
    }
}
