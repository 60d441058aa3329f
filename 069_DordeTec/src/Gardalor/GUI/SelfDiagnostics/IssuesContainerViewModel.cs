using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.SelfDiagnostics.Issues;
using GUISDK.Helpers;

namespace Gardalor.GUI.SelfDiagnostics
{
    /// <summary>The issues the shell's self-diagnostics holds, shown by IssuesContainerControl; resolved ones only when IsResolvedIssuesVisible.</summary>
    public class IssuesContainerViewModel : BaseViewModel
    {
        private readonly ServerLoader _serverLoader;
        private bool _isResolvedIssuesVisible = true;

        public IssuesContainerViewModel(ServerLoader serverLoader)
        {
            _serverLoader = serverLoader;
            _serverLoader.IssuesChanged += () => GUIcommon.BeginInvokeIfRequired(Refresh);
            Refresh();
        }

        public ObservableCollection<DiagnosticIssue> Issues { get; } = new ObservableCollection<DiagnosticIssue>();

        public bool IsResolvedIssuesVisible
        {
            get { return _isResolvedIssuesVisible; }
            set
            {
                _isResolvedIssuesVisible = value;
                Refresh();
            }
        }

        private void Refresh()
        {
            Issues.Clear();
            foreach (DiagnosticIssue issue in _serverLoader.GetIssues().Where(i => IsResolvedIssuesVisible || i.GetIssueStatus() == IssueStatus.Active))
                Issues.Add(issue);
        }
    }
}
