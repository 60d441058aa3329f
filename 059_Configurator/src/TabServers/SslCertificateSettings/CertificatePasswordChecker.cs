using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Configurator.TabServers.SslCertificateSettings
{
    /// <summary>Tells whether a password opens a certificate file (PKCS #12).</summary>
    internal class CertificatePasswordChecker
    {
        private readonly byte[] _certificateFile;

        public CertificatePasswordChecker(byte[] certificateFile)
        {
            _certificateFile = certificateFile;
        }

        public bool CheckPasswordCorrectness(string password)
        {
            try
            {
                new X509Certificate2(_certificateFile, password).Dispose();
                return true;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
