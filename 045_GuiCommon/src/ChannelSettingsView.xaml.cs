/*
 * User control whose constructor loads the layout declared in its XAML.
 */
using System.Windows.Controls;

public partial class ChannelSettingsView : UserControl
{
    public ChannelSettingsView()
    {
        InitializeComponent();
    }
}
