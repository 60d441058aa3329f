using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.ClientServer.SelfDiagnostics;

namespace Gardalor.SelfDiagnostics
{
    /// <summary>Reads a server's self-diagnostics.</summary>
    public static class SelfDiagnosticsHelper
    {
        /// <summary>The issues the server found in itself.</summary>
        public static Task<List<SelfDiagnosticsIssue>> GetIssuesAsync(ServerUrls serverUrls, AuthInfo authInfo)
        {
            return Task.Run(() => (List<SelfDiagnosticsIssue>)new SelfDiagnosticsGetIssuesRequest(serverUrls, authInfo).Do());
        }
    }
}
