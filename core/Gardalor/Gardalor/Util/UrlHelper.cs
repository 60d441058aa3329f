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
