using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.Config.ConfigHash.Requests
{
    /// <summary>Asks the server for the hash of the config its user gets, so a client knows whether its config changed.</summary>
    [Serializable, GardalorSerializable]
    public class GetSingleUserConfigHashRequest : ServerRequest
    {
        public GetSingleUserConfigHashRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
