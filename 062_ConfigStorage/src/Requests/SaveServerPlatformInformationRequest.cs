using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>Stores the platform (operating system, processor, memory) a server runs on in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerPlatformInformationRequest : ServerRequest
    {
        public SaveServerPlatformInformationRequest(ServerUrls serverUrls, Guid changedServerId, PlatformInformation platformInformation, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ChangedServerId = changedServerId;
            PlatformInformation = platformInformation;
        }

        public Guid ChangedServerId { get; }

        public PlatformInformation PlatformInformation { get; }
    }
}
