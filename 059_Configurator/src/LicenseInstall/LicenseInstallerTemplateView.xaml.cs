/*
 * Hosts one license-install step. When the DataContext becomes a step view-model, the view builds
 * that step's content through LicenseInstallStepConstructor, exposes it through InstallStep for
 * the template to display, and starts the step with Run. Next and Back clicks go to the current
 * step and are ignored while no step is set. The view-model held earlier is disposed when another
 * value replaces it or when the view unloads, so this view owns each step from assignment until
 * replacement.
 */
using System.Windows;
using System.Windows.Controls;
using Configurator.LicenseInstall.ViewModels;
using Localization.Strings.Configurator;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Логика взаимодействия для LicenseInstallerTemplateView.xaml
    /// </summary>
    public partial class LicenseInstallerTemplateView
    {
        private LicenseInstallStepVm _licenseInstallStepVm;

        public static readonly DependencyProperty InstallStepProperty =
            DependencyProperty.Register("InstallStep", typeof (IFrameworkInputElement), typeof (LicenseInstallerTemplateView), new PropertyMetadata(null));


        public IFrameworkInputElement InstallStep
        {
            get { return (IFrameworkInputElement)GetValue(InstallStepProperty); }
            set { SetValue(InstallStepProperty, value); }
        }







        public static readonly DependencyProperty NextButtonCaptionProperty =
            DependencyProperty.Register("NextButtonCaption", typeof(string), typeof(LicenseInstallerTemplateView), new PropertyMetadata(null));


        public string NextButtonCaption
        {
            get { return (string)GetValue(NextButtonCaptionProperty); }
            set { SetValue(NextButtonCaptionProperty, value); }
        }

        public LicenseInstallerTemplateView()
        {
            InitializeComponent();
            // The caption starts as the localized next-button text, and as a dependency property
            // it can be bound or changed later.
            NextButtonCaption = LicenseInstallWindow.NextButton;
            DataContextChanged += OnDataContextChanged;
            Unloaded += OnUnloaded;
        }







        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // An empty using block disposes the held view-model when it is not null and does
            // nothing otherwise. Clearing the field afterwards keeps later clicks from reaching a
            // disposed step.
            using (_licenseInstallStepVm) { }
            _licenseInstallStepVm = null;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var vm = dependencyPropertyChangedEventArgs.NewValue as LicenseInstallStepVm;
            if (!Equals(vm, _licenseInstallStepVm))
            {
                using (_licenseInstallStepVm) { }
            }
            _licenseInstallStepVm = vm;
            if (_licenseInstallStepVm == null)
                return;
            InstallStep = LicenseInstallStepConstructor.ConstructView(_licenseInstallStepVm);
            _licenseInstallStepVm.Run();
        }

        private void Next_OnClick(object sender, RoutedEventArgs e)
        {
            if(_licenseInstallStepVm==null)
                return;
            _licenseInstallStepVm.GoNext();
        }

        private void Back_OnClick(object sender, RoutedEventArgs e)
        {
            if (_licenseInstallStepVm == null)
                return;
            _licenseInstallStepVm.GoBack();
        }
    }
}
