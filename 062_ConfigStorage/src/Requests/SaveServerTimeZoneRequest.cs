using System;
using Gardalor;
using Gardalor.ClientServer;

namespace ConfigStorage.Requests
{
    /// <summary>Stores a server's time zone (IANA id) in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SaveServerTimeZoneRequest : ServerRequest
    {
        public SaveServerTimeZoneRequest(ServerUrls serverUrls, Guid changedServerId, AuthInfo authInfo, string timeZoneId)
            : base(serverUrls, authInfo)
        {
            ChangedServerId = changedServerId;
            TimeZoneId = timeZoneId;
        }

        public Guid ChangedServerId { get; }

        public string TimeZoneId { get; }
    }
}
