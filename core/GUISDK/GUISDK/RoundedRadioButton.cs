using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// The theme's radio button shown as a rounded toggle.
    /// </summary>
    public class RoundedRadioButton : RadioButton
    {
    }
}
