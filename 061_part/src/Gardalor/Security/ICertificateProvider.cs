using System.Security.Cryptography.X509Certificates;

namespace Gardalor.Security
{
    /// <summary>Makes the server's own SSL certificate.</summary>
    public interface ICertificateProvider
    {
        X509Certificate2 CreateCertificate();
    }
}
