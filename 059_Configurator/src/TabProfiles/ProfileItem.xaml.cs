/*
 * Code-behind for the ProfileItem user control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabProfiles
{
    /// <summary>
    ///     Логика взаимодействия для ProfileItem.xaml
    /// </summary>
    internal partial class ProfileItem : UserControl
    {
        public ProfileItem()
        {
            InitializeComponent();
        }
    }
}
