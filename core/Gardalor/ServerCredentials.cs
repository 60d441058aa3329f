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
    public string ServerUrl { get; }

    public AuthInfo AuthInfo { get; }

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
