using Gardalor.ClientServer;

namespace Gardalor.SelfDiagnostics.Handler
{
    /// <summary>The server whose self-diagnostics are read, and the credentials to read them with.</summary>
    public class SelfDiagnosticsConnection
    {
        public SelfDiagnosticsConnection(ServerUrls serverUrls, AuthInfo authInfo)
        {
            ServerUrls = serverUrls;
            AuthInfo = authInfo;
        }

        public ServerUrls ServerUrls { get; }

        public AuthInfo AuthInfo { get; }
    }
}
