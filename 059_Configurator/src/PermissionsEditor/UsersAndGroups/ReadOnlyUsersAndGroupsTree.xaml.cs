/*
 * Code-behind that only builds the read-only users and groups tree from its XAML and holds no
 * logic.
 */
using System.Windows.Controls;

namespace Configurator.PermissionsEditor.UsersAndGroups
{
    /// <summary>
    /// Логика взаимодействия для ReadOnlyUsersAndGroupsTree.xaml
    /// </summary>
    public partial class ReadOnlyUsersAndGroupsTree : UserControl
    {
        public ReadOnlyUsersAndGroupsTree()
        {
            InitializeComponent();
        }
    }
}
