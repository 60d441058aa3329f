/*
 * Shared frame for license install steps: the current step view model arrives as the DataContext,
 * the frame builds its view via LicenseInstallStepConstructor, starts it with Run, and routes the
 * Next and Back buttons to GoNext and GoBack. The frame owns the step it holds, disposing it when
 * a different one replaces it or when the control unloads.
 */
using System.Windows;
using System.Windows.Controls;
using Localization.Strings.Configurator;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Interaction logic for LicenseInstallerTemplateView.xaml
    /// </summary>
    public partial class LicenseInstallerTemplateView : UserControl
    {
        public static readonly DependencyProperty InstallStepProperty = DependencyProperty.Register("InstallStep", typeof(IFrameworkInputElement), typeof(LicenseInstallerTemplateView));
        public static readonly DependencyProperty NextButtonCaptionProperty = DependencyProperty.Register("NextButtonCaption", typeof(string), typeof(LicenseInstallerTemplateView));

        private LicenseInstallStepVm _licenseInstallStepVm;

        public IFrameworkInputElement InstallStep
        {
            get { return (IFrameworkInputElement) GetValue(InstallStepProperty); }
            set { SetValue(InstallStepProperty, value); }
        }

        public string NextButtonCaption
        {
            get { return (string) GetValue(NextButtonCaptionProperty); }
            set { SetValue(NextButtonCaptionProperty, value); }
        }

        public LicenseInstallerTemplateView()
        {
            InitializeComponent();
            NextButtonCaption = LicenseInstallWindow.NextButton;
            DataContextChanged += OnDataContextChanged;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // A using block on a possibly null field disposes it only when non-null and does
            // nothing otherwise, so unloading without a step needs no check.
            using (_licenseInstallStepVm)
            {
            }
            
            _licenseInstallStepVm = null;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            LicenseInstallStepVm licenseInstallStepVm = dependencyPropertyChangedEventArgs.NewValue as LicenseInstallStepVm;
            // object.Equals tolerates nulls; when the same step is set again it is kept alive, not
            // disposed, though it is still rebuilt and run again below.
            if (!Equals(licenseInstallStepVm, _licenseInstallStepVm))
            {
                using (_licenseInstallStepVm)
                {
                }
            }

            _licenseInstallStepVm = licenseInstallStepVm;

            // A null or non-step DataContext leaves the frame without a step; the previous view
            // stays in InstallStep.
            if (_licenseInstallStepVm == null)
            {
                return;
            }

            InstallStep = LicenseInstallStepConstructor.ConstructView(_licenseInstallStepVm);
            _licenseInstallStepVm.Run();
        }

        private void Next_OnClick(object sender, RoutedEventArgs e)
        {
            // Clicks before a step arrives or after unload are ignored.
            if (_licenseInstallStepVm == null)
            {
                return;
            }
            _licenseInstallStepVm.GoNext();
        }

        private void Back_OnClick(object sender, RoutedEventArgs e)
        {
            if (_licenseInstallStepVm == null)
            {
                return;
            }
            _licenseInstallStepVm.GoBack();
        }
    }
}
