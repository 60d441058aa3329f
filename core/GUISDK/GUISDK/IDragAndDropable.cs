using System.Windows.Controls;
using System.Windows.Input;

namespace GUISDK
{
    /// <summary>
    /// A control whose items can be dragged: it tells which item a mouse press picks up.
    /// </summary>
    public interface IDragAndDropable
    {
        UserControl DragAndDropableUserControl { get; }

        /// <summary>The item under the pressed mouse, or null when nothing there may be dragged.</summary>
        DragAndDropableItem GetItemByMouseButtonDown(object sender, MouseButtonEventArgs e);
    }
}
