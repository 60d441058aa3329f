using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Tells a server where its config storage now answers; the system's super user credentials authorize it.</summary>
    [Serializable, GardalorSerializable]
    public class ModifyStorageLocationRequest : Request
    {
        public ModifyStorageLocationRequest(ServerUrls serverUrls, AuthInfo authInfo, AuthInfo superUserAuthInfo, ServerLocation storageLocation, Guid storageId, string initiatorName)
            : base(serverUrls, authInfo)
        {
            SuperUserAuthInfo = superUserAuthInfo;
            StorageLocation = storageLocation;
            StorageId = storageId;
            InitiatorName = initiatorName;
        }

        public AuthInfo SuperUserAuthInfo { get; }

        public ServerLocation StorageLocation { get; }

        public Guid StorageId { get; }

        public string InitiatorName { get; }
    }
}
