using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.SelfDiagnostics
{
    /// <summary>Removes an issue from the server's self-diagnostics, whatever its state.</summary>
    [Serializable, GardalorSerializable]
    public class SelfDiagnosticsForceRemoveIssueRequest : ServerRequest
    {
        public SelfDiagnosticsForceRemoveIssueRequest(ServerUrls serverUrls, AuthInfo authInfo, Gardalor.SelfDiagnostics.SelfDiagnosticsIssue selfDiagnosticsIssue)
            : base(serverUrls, authInfo)
        {
            SelfDiagnosticsIssue = selfDiagnosticsIssue;
        }

        public Gardalor.SelfDiagnostics.SelfDiagnosticsIssue SelfDiagnosticsIssue { get; }
    }
}
