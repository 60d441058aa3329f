/*
 * Code-behind that, whenever its DataContext becomes an EmployeeFilterViewModel, has that model
 * build its tree into the EmployeesTree root through a new ExtendedTreeBuilder.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK;
using Strings = Localization.Strings.Plugins.Integration.RusGuard.Settings.ChannelSettingsTab;

namespace MiteNo
{
    /// <summary>
    /// Логика взаимодействия для EmoloyeeFilterControl.xaml
    /// </summary>
    public partial class EmoloyeeFilterControl : UserControl
    {
        private EmployeeFilterViewModel _vm;

        public EmoloyeeFilterControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var newVm = dependencyPropertyChangedEventArgs.NewValue as EmployeeFilterViewModel;
            // The previous model is disposed even when the new value is null, releasing its
            // builder before the switch.
            if (_vm != null)
                _vm.Dispose();

            _vm = newVm;
            if (newVm == null)
                return;

            // Each model gets its own builder over the same root.
            var treeBuilder = new ExtendedTreeBuilder(EmployeesTree.GetRoot());
            _vm.BuildTree(treeBuilder);
        }
    }
}
