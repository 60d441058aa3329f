using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// The list view of the program's screens.
    /// </summary>
    public class StyledListView : ListView
    {
    }
}
