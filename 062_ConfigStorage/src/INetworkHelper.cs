using System.Net;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.Util;

/// <summary>Addresses of servers as the config storage builds and checks them.</summary>
public static class INetworkHelper
{
    /// <summary>The HTTPS port a server takes when none is set.</summary>
    public const int DefaultScheme = 443;

    public static string GetLocalUrl(int port)
    {
        return UrlHelper.CreateUrl("127.0.0.1", port, NetworkProtocol.Http);
    }

    /// <summary>An empty host gives an empty URL.</summary>
    public static string BuildUrlWithProtocol(string host, int port, NetworkProtocol protocol)
    {
        return string.IsNullOrEmpty(host) ? string.Empty : UrlHelper.CreateUrl(host, port, protocol);
    }

    public static bool IsEmptyLocation(ServerLocation location)
    {
        return location == null || location.IsAllUrlsEmpty();
    }

    /// <summary>The server's local URL names it by an IP address, not by a host name.</summary>
    public static bool IsIpAddress(ServerUrls serverUrls)
    {
        IPAddress address;
        return serverUrls != null && !string.IsNullOrEmpty(serverUrls.LocalUrl)
               && IPAddress.TryParse(UrlHelper.GetHostFromUrl(serverUrls.LocalUrl), out address);
    }
}
