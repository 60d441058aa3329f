/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its markup
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Логика взаимодействия для LicenseKeysAvailableSelector.xaml
    /// </summary>
    public partial class LicenseKeysAvailableSelector : UserControl
    {
        public LicenseKeysAvailableSelector()
        {
            InitializeComponent();
        }
    }
}
