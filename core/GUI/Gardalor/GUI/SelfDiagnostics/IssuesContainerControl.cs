using System.Windows.Controls;
using System.Windows.Data;

namespace Gardalor.GUI.SelfDiagnostics
{
    /// <summary>The list of the issues its view model holds (Issues), each by its description.</summary>
    public class IssuesContainerControl : UserControl
    {
        public IssuesContainerControl()
        {
            var issuesList = new ListBox { DisplayMemberPath = "Description" };
            issuesList.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Issues"));
            Content = issuesList;
        }
    }
}
