/*
 * Code-behind for the device item view; it only loads its XAML.
 */
#region Using Directives

using System.Windows.Controls;

#endregion

internal partial class DeviceView : UserControl
{
    public DeviceView()
    {
        InitializeComponent();
    }
}
