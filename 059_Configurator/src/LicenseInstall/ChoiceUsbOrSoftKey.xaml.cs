using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Interaction logic for ChoiceUsbOrSoftKey.xaml
    /// </summary>
    public partial class ChoiceUsbOrSoftKey : UserControl
    {
        /// <summary>
        /// Code-behind only; the view is bound to the ChoiceUsbOrSoftKeyVm set as DataContext by
        /// LicenseInstallStepConstructor.
        /// </summary>
        public ChoiceUsbOrSoftKey()
        {
            InitializeComponent();
        }
    }
}
