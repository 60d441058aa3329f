/*
 * Code-behind for the offline soft-key choice step. It stores the step view-model whenever the
 * DataContext becomes one, and any other DataContext value is ignored so the earlier reference is
 * kept.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Логика взаимодействия для SoftKeyOfflineChoiceStep.xaml
    /// </summary>
    public partial class SoftKeyOfflineChoiceStep : UserControl
    {
        private SoftKeyOfflineChoiceStepVm _softKeyOfflineChoiceStepVm;

        public SoftKeyOfflineChoiceStep()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var vm = dependencyPropertyChangedEventArgs.NewValue as SoftKeyOfflineChoiceStepVm;
            if (vm == null)
                return;
            _softKeyOfflineChoiceStepVm = vm;
        }
    }
}
