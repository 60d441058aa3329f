/*
 * Code-behind for the view of PlatformDisabledFeaturesVm; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Interaction logic for PlatformDisabledFeaturesView.xaml
    /// </summary>
    internal partial class PlatformDisabledFeaturesView : UserControl
    {
        public PlatformDisabledFeaturesView()
        {
            InitializeComponent();
        }
    }
}
