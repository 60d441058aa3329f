using System;
using Gardalor.MobilePush;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Push messages one server of a system hands to another for the devices signed in there.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class MobilePushRequest : Request
    {
        public MobilePushRequest(ServerUrls serverUrls, Guid serverId, AuthInfo authInfo, MobilePushRunnableMessage[] messagesToSend)
            : base(serverUrls, authInfo)
        {
            ServerId = serverId;
            MessagesToSend = messagesToSend;
        }

        /// <summary>The server the messages go to.</summary>
        public Guid ServerId { get; set; }

        public MobilePushRunnableMessage[] MessagesToSend { get; set; }
    }
}
