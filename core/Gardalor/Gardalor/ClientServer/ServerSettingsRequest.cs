using System;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for its ServerSettings.</summary>
    [Serializable, GardalorSerializable]
    public class ServerSettingsRequest : ServerRequest
    {
        public ServerSettingsRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
