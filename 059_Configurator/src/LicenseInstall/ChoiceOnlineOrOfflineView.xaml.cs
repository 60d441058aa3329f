/*
 * Code-behind that only loads the XAML layout; the step constructor supplies a
 * ChoiceOnlineOrOfflineVm as its DataContext.
 */
using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Interaction logic for ChoiceOnlineOrOfflineView.xaml
    /// </summary>
    public partial class ChoiceOnlineOrOfflineView : UserControl
    {
        public ChoiceOnlineOrOfflineView()
        {
            InitializeComponent();
        }
    }
}
