/*
 * Whenever a PermissionsEditorVm becomes the data context, rebuilds the editor's users-and-groups
 * tree root, gives the view model a tree builder for it, then passes the view model to the inner
 * editor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// Interaction logic for PermissionsEditorWrapper.xaml
    /// </summary>
    public partial class PermissionsEditorWrapper : UserControl
    {
        public PermissionsEditorWrapper()
        {
            InitializeComponent();


            DataContextChanged += OnDataContextChanged;
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = e.NewValue as PermissionsEditorVm;
            // Any other data context, null included, leaves the tree and editor untouched.
            if (vm == null)
                return;


            var tree = PermissionEditor.UsersAndGroupsTree;

            // Recreated before GetRoot so the builder receives the new root.
            tree.ReCreateRootCollection();
            var usersAndGroupsRoot = tree.GetRoot();

            var config = vm.Config;
            vm.UserAndGroupsTreeBuilder = new UsersAndGroupsTreeBuilder(usersAndGroupsRoot, config, vm.DisabledFeaturesInfo);


            PermissionEditor.DataContext = vm;
        }
    }
}
