using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// The theme's list box for lists the user edits (adds to, removes from).
    /// </summary>
    public class EditableListBox : ListBox
    {
    }
}
