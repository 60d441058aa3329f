using System;

namespace Gardalor.Security
{
    /// <summary>
    /// What is shown of a certificate: its name.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SslCertificateInfo
    {
        public SslCertificateInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
