using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>Stores a server's licence in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerLicenseToStorageRequest : ServerRequest
    {
        public SaveServerLicenseToStorageRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid serverId, LicParams licParams)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
            LicParams = licParams;
        }

        public Guid ServerId { get; }

        public LicParams LicParams { get; }
    }
}
