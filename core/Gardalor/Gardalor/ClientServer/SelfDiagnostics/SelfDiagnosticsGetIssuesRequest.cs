using System;

namespace Gardalor.ClientServer.SelfDiagnostics
{
    /// <summary>Asks a server for the issues its self-diagnostics found (a List of SelfDiagnosticsIssue).</summary>
    [Serializable, GardalorSerializable]
    public class SelfDiagnosticsGetIssuesRequest : Request
    {
        public SelfDiagnosticsGetIssuesRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
