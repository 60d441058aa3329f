using System;
using Gardalor;
using Gardalor.ClientServer;

namespace ConfigStorage.Requests
{
    /// <summary>Makes the server the config storage of the system: it activates its storage with the config of the storage it names.</summary>
    [Serializable, GardalorSerializable]
    public class ActivateStorageRequest : ServerRequest
    {
        public ActivateStorageRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid storageId)
            : base(serverUrls, authInfo)
        {
            StorageId = storageId;
        }

        public Guid StorageId { get; }
    }
}
