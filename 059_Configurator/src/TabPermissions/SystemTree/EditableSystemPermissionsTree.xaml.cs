/*
 * Creates one PermissionsTreeBuilder over the Tree element and gives it to each
 * EditableSystemPermissionsTreeVm that becomes the DataContext, then has that view model
 * reinitialize.
 */
using System.Windows;
using System.Windows.Controls;


namespace Configurator.TabPermissions.SystemTree
{
    public partial class EditableSystemPermissionsTree : UserControl
    {
        private readonly PermissionsTreeBuilder _permissionsTreeBuilder;

        public EditableSystemPermissionsTree()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates Tree.
            _permissionsTreeBuilder = new PermissionsTreeBuilder(Tree, false);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = e.NewValue as EditableSystemPermissionsTreeVm;
            if (vm is null)
            {
                return;
            }
            // Assigned before Reinitialize runs.
            vm.PermissionsTreeBuilder = _permissionsTreeBuilder;
            vm.Reinitialize();
        }
    }
}
