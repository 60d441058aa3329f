using System.Collections.ObjectModel;

namespace GUISDK
{
    /// <summary>
    /// The entries of a combo box of check boxes.
    /// </summary>
    public class ComboWithCheckBoxesItems<T> : ObservableCollection<T> where T : ComboWithCheckBoxesItem
    {
    }
}
