using System;
using Gardalor;
using Gardalor.ClientServer;

namespace ConfigStorage.Requests
{
    /// <summary>Tells the config storage which desktop clients are connected to a server (as JSON of ServerRemoteClientsInfo).</summary>
    [Serializable, GardalorSerializable]
    public class SaveClientsInfoToStorageRequest : ServerRequest
    {
        public SaveClientsInfoToStorageRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid serverId, string jsonInfo)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
            JsonInfo = jsonInfo;
        }

        public Guid ServerId { get; }

        public string JsonInfo { get; }
    }
}
