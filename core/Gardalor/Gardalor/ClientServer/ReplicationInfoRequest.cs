using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Asks a replication server for its ReplicationInfo; true starts, false stops a replication by
    /// hand first, null only asks.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ReplicationInfoRequest : ServerRequest
    {
        public ReplicationInfoRequest(ServerUrls serverUrls, bool? enableManualReplication, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            EnableManualReplication = enableManualReplication;
        }

        public bool? EnableManualReplication { get; set; }
    }
}
