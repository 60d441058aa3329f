using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Util;

/// <summary>
/// What the configurator signs in to a server with: the server's URL and the user's sign-in data.
/// </summary>
[Serializable]
public class ServerCredentials
{
    public ServerCredentials(string serverUrl, AuthInfo authInfo)
    {
        ServerUrl = serverUrl;
        AuthInfo = authInfo;
    }

    /// <summary>The server's URL ("http://host:port").</summary>
    public string ServerUrl { get; private set; }

    /// <summary>The server's host; setting it changes ServerUrl.</summary>
    public string Host
    {
        get { return UrlHelper.ToUri(ServerUrl)?.Host; }
        set { ServerUrl = BuildUrl(value, Port); }
    }

    /// <summary>The server's port; setting it changes ServerUrl.</summary>
    public int Port
    {
        get { return UrlHelper.ToUri(ServerUrl)?.Port ?? 0; }
        set { ServerUrl = BuildUrl(Host, value); }
    }

    public ServerCredentials Clone()
    {
        return new ServerCredentials(ServerUrl, AuthInfo);
    }

    /// <summary>
    /// Credentials that name no user sign in as the administrator a new system is made with
    /// (AuthInfo.GetDefault).
    /// </summary>
    public void CheckForAdminEmbeededCredentials()
    {
        if (AuthInfo == null || string.IsNullOrEmpty(AuthInfo.UserName))
        {
            AuthInfo = AuthInfo.GetDefault();
        }
    }

    private string BuildUrl(string host, int port)
    {
        var scheme = NetworkProtocol == NetworkProtocol.Https ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
        return scheme + "://" + host + ":" + port;
    }

    public AuthInfo AuthInfo { get; private set; }

    /// <summary>The protocol the URL names.</summary>
    public NetworkProtocol NetworkProtocol
    {
        get { return UrlHelper.GetNetworkProtocolFromUrl(ServerUrl); }
    }

    public override string ToString()
    {
        return ServerUrl + " (" + AuthInfo?.UserName + ")";
    }
}
