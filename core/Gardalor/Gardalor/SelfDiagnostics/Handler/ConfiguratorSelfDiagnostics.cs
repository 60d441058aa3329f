using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gardalor.SelfDiagnostics.Handler
{
    /// <summary>
    /// The configurator's view of one server's self-diagnostics: the issues last read from it.
    /// Reset forgets them; CheckIssuesAsync reads them again.
    /// </summary>
    public class ConfiguratorSelfDiagnostics : IDisposable
    {
        private readonly SelfDiagnosticsDependency _dependency;

        public ConfiguratorSelfDiagnostics(SelfDiagnosticsDependency dependency)
        {
            _dependency = dependency;
        }

        /// <summary>The configurator's own diagnostics: no server to ask until one is given, the issues go to the listeners.</summary>
        public ConfiguratorSelfDiagnostics()
        {
        }

        private readonly List<IssueRaiser> _listeners = new List<IssueRaiser>();

        public void RegisterListener(IssueRaiser listener)
        {
            _listeners.Add(listener);
        }

        /// <summary>Reads the issues of the server once, when there is one to ask.</summary>
        public async void Start()
        {
            if (_dependency != null)
            {
                await CheckIssuesAsync();
            }
        }

        public List<SelfDiagnosticsIssue> Issues { get; private set; } = new List<SelfDiagnosticsIssue>();

        public void Reset()
        {
            Issues = new List<SelfDiagnosticsIssue>();
        }

        public async Task<List<SelfDiagnosticsIssue>> CheckIssuesAsync()
        {
            var connection = _dependency.Connection;
            Issues = await SelfDiagnosticsHelper.GetIssuesAsync(connection.ServerUrls, connection.AuthInfo) ?? new List<SelfDiagnosticsIssue>();
            _listeners.ForEach(listener => listener.Raise(Issues));
            return Issues;
        }

        public void Dispose()
        {
            Issues = new List<SelfDiagnosticsIssue>();
        }
    }
}
