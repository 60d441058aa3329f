using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Asks a server which features its platform leaves out (a licence is made to match them).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerLicensingDisabledFeaturesRequest : SingleObjectRequest
    {
        public ServerLicensingDisabledFeaturesRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, Guid.Empty, authInfo)
        {
        }
    }
}
