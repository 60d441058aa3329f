using System;

namespace Gardalor.Security
{
    /// <summary>
    /// The server's SSL certificate as the settings carry it: its kind, what it shows, what the
    /// default one shows, and the certificate file (Data) when a new one is uploaded.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SslCertificate
    {
        /// <summary>The subject name of the certificate the server makes for itself.</summary>
        public const string DefaultCertName = "Brirarel";

        public SslCertificate(CertificateType type, SslCertificateInfo info, SslCertificateInfo defaultInfo)
        {
            Type = type;
            Info = info;
            DefaultInfo = defaultInfo;
        }

        public CertificateType Type { get; }

        public SslCertificateInfo Info { get; }

        public SslCertificateInfo DefaultInfo { get; }

        public byte[] Data { get; set; }
    }
}
