using System.Windows.Controls.Primitives;

namespace GUISDK.Controls
{
    /// <summary>
    /// The large toggle button of the tool bars.
    /// </summary>
    public class BigToggleButtonWithImage : ToggleButton
    {
    }
}
