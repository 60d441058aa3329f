using System.Windows.Controls;
using System.Windows.Data;

namespace Gardalor.GUI.SelfDiagnostics.Configurator
{
    /// <summary>The list of a server's issues (IssueMainControlViewModel.Issues), each by its description.</summary>
    public class IssueMainControl : UserControl
    {
        public IssueMainControl()
        {
            var issuesList = new ListBox { DisplayMemberPath = "Description" };
            issuesList.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Issues"));
            Content = issuesList;
        }
    }
}
