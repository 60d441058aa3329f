using System;

namespace Gardalor.ClientServer
{
    /// <summary>Subscribes to a server's system events; the server streams CoreEvent objects while the connection stays open.</summary>
    [Serializable, GardalorSerializable]
    public class SystemEventsRequest : Request
    {
        public SystemEventsRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
