/*
 * User control whose constructor loads the layout declared in its XAML.
 */
using System.Windows.Controls;

public partial class TestConnectionView : UserControl
{
    public TestConnectionView()
    {
        InitializeComponent();
    }
}
