using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Handler;
using GUISDK.GuiEngine;

namespace Gardalor.GUI.SelfDiagnostics.Configurator
{
    /// <summary>The issues one server's self-diagnostics found, shown in a window of the configurator.</summary>
    [View(typeof(IssueMainControl))]
    public class IssueMainControlViewModel : ViewModelWithOkCancelOptions
    {
        private readonly ConfiguratorSelfDiagnostics _diagnostics;

        public IssueMainControlViewModel(ConfiguratorSelfDiagnostics diagnostics, ServerUrls serverUrls, string title, AuthInfo authInfo)
            : base(title)
        {
            _diagnostics = diagnostics;
            ServerUrls = serverUrls;
            AuthInfo = authInfo;
        }

        public ServerUrls ServerUrls { get; }

        public AuthInfo AuthInfo { get; }

        public ObservableCollection<SelfDiagnosticsIssue> Issues { get; } = new ObservableCollection<SelfDiagnosticsIssue>();

        /// <summary>Reads the server's issues again and shows them.</summary>
        public async Task CheckIssuesManually()
        {
            var issues = await _diagnostics.CheckIssuesAsync();
            Issues.Clear();
            foreach (var issue in issues)
            {
                Issues.Add(issue);
            }
        }
    }
}
