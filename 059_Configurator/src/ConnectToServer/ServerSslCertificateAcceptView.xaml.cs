using System.Windows.Controls;

namespace Configurator.ConnectToServer
{
    /// <summary>The untrusted certificate of a server, shown before the user trusts it.</summary>
    public partial class ServerSslCertificateAcceptView : UserControl
    {
        public ServerSslCertificateAcceptView()
        {
            InitializeComponent();
        }
    }
}
