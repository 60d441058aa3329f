using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// The theme's tab control.
    /// </summary>
    public class TabControlEx : TabControl
    {
    }
}
