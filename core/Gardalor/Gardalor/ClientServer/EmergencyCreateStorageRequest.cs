using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Tells a server to hold the config storage itself from now on, under the given storage id, from the data it has.</summary>
    [Serializable, GardalorSerializable]
    public class EmergencyCreateStorageRequest : Request
    {
        public EmergencyCreateStorageRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid storageId)
            : base(serverUrls, authInfo)
        {
            StorageId = storageId;
        }

        public Guid StorageId { get; }
    }
}
