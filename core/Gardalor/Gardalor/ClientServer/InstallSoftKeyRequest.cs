using System;

namespace Gardalor.ClientServer
{
    /// <summary>Installs a licence (the activation server's answer to a C2V) on a server's key.</summary>
    [Serializable, GardalorSerializable]
    public class InstallSoftKeyRequest : CommandRequest
    {
        public InstallSoftKeyRequest(ServerUrls serverUrls, AuthInfo authInfo, byte[] licenseBytes)
            : base(serverUrls, authInfo)
        {
            LicenseBytes = licenseBytes;
        }

        public byte[] LicenseBytes { get; set; }
    }
}
