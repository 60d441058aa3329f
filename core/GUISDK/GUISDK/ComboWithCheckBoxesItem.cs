using System.Windows.Media;
using GUISDK.Helpers;

namespace GUISDK
{
    /// <summary>
    /// One entry of a combo box of check boxes: its text, whether it is checked and its background.
    /// </summary>
    public class ComboWithCheckBoxesItem : BaseViewModel
    {
        public ComboWithCheckBoxesItem(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsSelected
        {
            get { return NotifyPropertyGet(() => IsSelected); }
            set { NotifyPropertySet(() => IsSelected, value); }
        }

        public Brush BackgroudColor
        {
            get { return NotifyPropertyGet(() => BackgroudColor); }
            set { NotifyPropertySet(() => BackgroudColor, value); }
        }
    }
}
