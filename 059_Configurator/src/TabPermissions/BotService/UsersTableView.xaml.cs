/*
 * Code-behind for the users table control; its constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>
    /// Логика взаимодействия для UsersTableView.xaml
    /// </summary>
    public partial class UsersTableView : UserControl
    {
        public UsersTableView()
        {
            InitializeComponent();
        }
    }
}
