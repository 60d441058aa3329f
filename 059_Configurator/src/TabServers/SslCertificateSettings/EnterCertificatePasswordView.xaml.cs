/*
 * Code-behind for the certificate password entry view; it only loads the XAML, and
 * EnterCertificatePasswordVm names it as its view.
 */
using System.Windows.Controls;

namespace Configurator.TabServers.SslCertificateSettings
{
    /// <summary>
    /// Логика взаимодействия для EnterCertificatePasswordView.xaml
    /// </summary>
    public partial class EnterCertificatePasswordView : UserControl
    {
        public EnterCertificatePasswordView()
        {
            InitializeComponent();
        }
    }
}
