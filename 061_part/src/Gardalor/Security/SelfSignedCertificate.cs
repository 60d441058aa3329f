using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Gardalor.Security
{
    /// <summary>A self-signed certificate (RSA 2048, SHA-256) for the subject, valid over the dates given, with its private key kept under the secret.</summary>
    public class SelfSignedCertificate
    {
        private readonly string _subjectName;
        private readonly string _organization;
        private readonly DateTime _notBefore;
        private readonly DateTime _notAfter;
        private readonly string _secret;

        public SelfSignedCertificate(string subjectName, string organization, DateTime notBefore, DateTime notAfter, string secret)
        {
            _subjectName = subjectName;
            _organization = organization;
            _notBefore = notBefore;
            _notAfter = notAfter;
            _secret = secret;
        }

        public X509Certificate2 Generate()
        {
            using (RSA key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=" + _subjectName + ", O=" + _organization, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                using (X509Certificate2 certificate = request.CreateSelfSigned(_notBefore, _notAfter))
                    return new X509Certificate2(certificate.Export(X509ContentType.Pfx, _secret), _secret,
                        X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
        }
    }
}
