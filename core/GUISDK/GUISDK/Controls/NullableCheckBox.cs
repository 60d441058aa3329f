using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// A check box whose value may be unknown (null, shown as the mixed state) while the user can only
    /// set it on or off: a click on the mixed state checks it.
    /// </summary>
    public class NullableCheckBox : CheckBox
    {
        protected override void OnToggle()
        {
            IsChecked = IsChecked != true;
        }
    }
}
