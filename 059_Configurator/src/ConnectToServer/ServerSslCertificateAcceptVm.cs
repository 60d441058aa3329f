using System.Security.Cryptography.X509Certificates;
using GUISDK.GuiEngine;
using Localization.Strings.Configurator;

namespace Configurator.ConnectToServer
{
    /// <summary>The certificate a server showed that the system doesn't trust: who it was issued to and by, and its thumbprint.</summary>
    [View(typeof(ServerSslCertificateAcceptView))]
    internal class ServerSslCertificateAcceptVm : ViewModelWithOkCancelOptions
    {
        public ServerSslCertificateAcceptVm(X509Certificate2 certificate) : base(ConfiguratorMain.UntrustedServerCertificate)
        {
            Subject = certificate.Subject;
            Issuer = certificate.Issuer;
            Thumbprint = certificate.Thumbprint;
        }

        public string Subject { get; }

        public string Issuer { get; }

        public string Thumbprint { get; }
    }
}
