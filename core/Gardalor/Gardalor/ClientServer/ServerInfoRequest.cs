using System;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for its ServerInfoEx.</summary>
    [Serializable, GardalorSerializable]
    public class ServerInfoRequest : Request
    {
        public ServerInfoRequest(ServerUrls serverUrls)
            : base(serverUrls, AuthInfo.GetCurrent())
        {
        }
    }
}
