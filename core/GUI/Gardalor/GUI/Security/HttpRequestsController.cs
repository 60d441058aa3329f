using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Gardalor.GUI.Security
{
    /// <summary>Checks the certificates of the servers the program's HttpClient requests go to, as the certificate controller decides.</summary>
    public class HttpRequestsController
    {
        private readonly ClientSideSslCertificateController _certificateController;

        public HttpRequestsController(ClientSideSslCertificateController certificateController)
        {
            _certificateController = certificateController;
        }

        public bool ValidateServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return _certificateController.ValidateServerCertificate(request, certificate, chain, sslPolicyErrors);
        }
    }
}
