using System;

namespace Gardalor.ClientServer
{
    /// <summary>Sets the configured addresses of one network adapter of a server (its answer: the adapters as they are now).</summary>
    [Serializable, GardalorSerializable]
    public class SetNetworkAdapterRequest : ServerRequest
    {
        public SetNetworkAdapterRequest(ServerUrls serverUrls, AuthInfo authInfo, NetworkAdapterInfo adapter)
            : base(serverUrls, authInfo)
        {
            Adapter = adapter;
        }

        public NetworkAdapterInfo Adapter { get; set; }
    }
}
