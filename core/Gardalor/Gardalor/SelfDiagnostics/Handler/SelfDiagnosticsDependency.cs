using System;

namespace Gardalor.SelfDiagnostics.Handler
{
    /// <summary>What a self-diagnostics run depends on: the connection to the server it reads.</summary>
    public class SelfDiagnosticsDependency : IDisposable
    {
        public SelfDiagnosticsDependency(SelfDiagnosticsConnection connection)
        {
            Connection = connection;
        }

        public SelfDiagnosticsConnection Connection { get; }

        public void Dispose()
        {
        }
    }
}
