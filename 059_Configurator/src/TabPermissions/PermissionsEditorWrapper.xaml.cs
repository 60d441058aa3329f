/*
 * On each data context change to a PermissionsEditorVm, resets the users-and-groups tree, gives
 * the view model a builder over the new root, then binds the inner editor.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK;

namespace Configurator.TabPermissions
{
    public partial class PermissionsEditorWrapper : UserControl
    {
        public PermissionsEditorWrapper()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = e.NewValue as PermissionsEditorVm;
            // A null or non-matching context leaves the current tree as it is.
            if (vm == null) return;

            var tree = PermissionEditor.UsersAndGroupsTree;
            // Reset first, so GetRoot returns a fresh root rather than one filled for an earlier
            // view model.
            tree.ReCreateRootCollection();
            TreeViewModel root = tree.GetRoot();
            Gardalor.Config.CommonConfig config = vm.Config;
            var builder = new UsersAndGroupsTreeBuilder(root, config, vm.DisabledFeaturesInfo);
            vm.UserAndGroupsTreeBuilder = builder;

            PermissionEditor.DataContext = vm;
        }
    }
}
