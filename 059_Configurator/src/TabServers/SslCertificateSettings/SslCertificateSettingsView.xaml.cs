/*
 * Code-behind for the SSL certificate settings view; the constructor only loads the XAML layout
 * and adds no logic of its own.
 */
using System.Windows.Controls;

namespace Configurator.TabServers.SslCertificateSettings
{
    /// <summary>
    /// Interaction logic for SslCertificateSettingsView.xaml
    /// </summary>
    public partial class SslCertificateSettingsView : UserControl
    {
        public SslCertificateSettingsView()
        {
            InitializeComponent();
        }
    }
}
