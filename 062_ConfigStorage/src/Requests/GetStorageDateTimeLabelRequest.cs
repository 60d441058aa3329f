using System;
using Gardalor;
using Gardalor.ClientServer;

namespace ConfigStorage.Requests
{
    /// <summary>Asks the config storage for its current time (a DateTimeLabel), which its servers set their clocks by.</summary>
    [Serializable, GardalorSerializable]
    public class GetStorageDateTimeLabelRequest : ServerRequest
    {
        public GetStorageDateTimeLabelRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
