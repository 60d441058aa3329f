/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Configurator.TabProfiles.GridsAutoSwitching
{
    /// <summary>
    /// Interaction logic for ProfileTourItem.xaml
    /// </summary>
    internal partial class ProfileTourItem : UserControl
    {
        public ProfileTourItem()
        {
            InitializeComponent();
        }
    }
}
