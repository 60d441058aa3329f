using Gardalor;
using Gardalor.ClientServer;

internal class ServerClientImpl : ServerClient
{
    public ServerClientImpl(AuthInfo authInfo, ServerUrls serverUrls)
    {
        AuthInfo = authInfo;
        ServerUrls = serverUrls;
    }

    public ServerUrls ServerUrls { get; }

    public AuthInfo AuthInfo { get; }
}
