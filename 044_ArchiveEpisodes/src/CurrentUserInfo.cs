using Gardalor;
using Gardalor.ClientServer;

/// <summary>The signed-in user: credentials and the server the user signed in to.</summary>
public class CurrentUserInfo
{
    private readonly AuthInfo _authInfo;
    private readonly NetworkProtocol _networkProtocol;

    public CurrentUserInfo(AuthInfo authInfo, string hmsServerHost, int hmsServerPort, NetworkProtocol networkProtocol)
    {
        _authInfo = authInfo;
        HmsServerHost = hmsServerHost;
        HmsServerPort = hmsServerPort;
        _networkProtocol = networkProtocol;
    }

    public string HmsServerHost { get; }

    public int HmsServerPort { get; }

    public AuthInfo GetAuthInfo()
    {
        return _authInfo;
    }

    public NetworkProtocol GetNetworkProtocol()
    {
        return _networkProtocol;
    }
}
