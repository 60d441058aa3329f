/*
 * Code-behind for the group permissions editor: when a PermissionsEditorVm becomes the
 * DataContext, it hands this view's tree builder to the system-rights view model and builds the
 * read-only system tree for the group. It then creates a plans view model with its own builder,
 * binds it to PlansTree and rebuilds it. FinishLoading is raised only after both trees are built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.Cameras;
using Configurator.TabPermissions.Plans;
using Configurator.TabPermissions.SecMaps;
using Configurator.TabPermissions.SystemTree;
using GUISDK;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// Редактор прав на группу. Named PermissionsEditorView: under Configurator.TabPermissions the name
    /// PermissionsEditor would hide the string table Strings.Configurator.PermissionsEditor the tab reads.
    /// </summary>
    public partial class PermissionsEditorView
    {
        private PermissionsEditorVm _viewModel;

        private readonly PermissionsTreeBuilder _permissionsTreeBuilder;

        public PermissionsEditorView()
        {
            InitializeComponent();
            
            // Built after InitializeComponent because PermissionsTree exists only then; the same
            // builder is reused on every DataContext change.
            _permissionsTreeBuilder = new PermissionsTreeBuilder(PermissionsTree, false);
        }

        private void PermissionsEditorOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other DataContext, null included, leaves _viewModel null and the handler does
            // nothing.
            _viewModel = e.NewValue as PermissionsEditorVm;
            if (_viewModel == null)
                return;

            var viewModel = _viewModel.SystemPermissionsTreeVm;
        
            // Must be assigned before InitializeReadonlyTree, which builds through this builder
            // and so fills this view's PermissionsTree.
            viewModel.PermissionsTreeBuilder = _permissionsTreeBuilder;
            viewModel.InitializeReadonlyTree(_viewModel.Id);

            var config = _viewModel.Config;
          
            var permissionsTreeBuilder = new PlansTreeBuilder(_viewModel, config, true);

            // A fresh plans view model replaces the previous one on each DataContext change.
            _viewModel.ReadonlyPlansPermissionTreeVm = new ReadonlyPlansPermissionTreeVm(config);
            var plansViewModel = _viewModel.ReadonlyPlansPermissionTreeVm;
            plansViewModel.PlansTreeBuilder = permissionsTreeBuilder;
            PlansTree.DataContext = plansViewModel;
          
            plansViewModel.ReBuildTree(_viewModel.Id);

            _viewModel.FinishLoading?.Invoke();
        }
    }
}
