using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A server now uses another SSL certificate.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("8A4C2E6F-1B3D-4A5E-8C7F-9D0E1F2A3B44")]
    public class SslCertificateChangedEvent : RawEvent
    {
        public SslCertificateChangedEvent(string serverName, string certificateName)
        {
            ServerName = serverName;
            CertificateName = certificateName;
        }

        public string ServerName;

        public string CertificateName;
    }
}
