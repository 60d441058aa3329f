using System.Windows.Controls;
using Localization.Strings.Configurator;

namespace Configurator.LicenseInstall
{
    /// <summary>The activation code entry of the licence wizard (HaspKeyActivationCodeEntererVm is the DataContext).</summary>
    public partial class HaspKeyActivationCodeEnterer : UserControl
    {
        public HaspKeyActivationCodeEnterer()
        {
            InitializeComponent();
            IncorrectCodeText.Text = LicenseInstallWindow.IncorrectActivationCode;
            SwitchToKeysButton.Content = LicenseInstallWindow.ActivatedKeyChoice;
        }
    }
}
