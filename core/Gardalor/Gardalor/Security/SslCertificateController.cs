using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Gardalor.Security
{
    /// <summary>
    /// Keeps the server's SSL certificate: an uploaded certificate replaces the one the server uses.
    /// </summary>
    public class SslCertificateController
    {
        /// <summary>
        /// Stores the uploaded certificate as the server's certificate and returns it as the settings
        /// keep it: custom, named by its subject, without the file.
        /// </summary>
        public SslCertificate ReplaceSourceCertificate(SslCertificate certificate)
        {
            var x509 = new X509Certificate2(certificate.Data);
            Directory.CreateDirectory(AppDataPaths.DataFolder);
            File.WriteAllBytes(AppDataPaths.SslCertificateFile(), certificate.Data);
            var info = new SslCertificateInfo(x509.GetNameInfo(X509NameType.SimpleName, false));
            return new SslCertificate(CertificateType.Custom, info, certificate.DefaultInfo);
        }
    }
}
