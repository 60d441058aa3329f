using System;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for the licence keys it sees: a List of LicenseKeyInfo.</summary>
    [Serializable, GardalorSerializable]
    public class AvailableLicenseKeysRequest : ServerRequest
    {
        public AvailableLicenseKeysRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
