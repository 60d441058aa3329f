using System;
using System.Collections.Generic;

namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes
{
    /// <summary>A push message the assistant asks the server to send to its users' mobile devices.</summary>
    public class PushNotification
    {
        public List<PushNotificationUser> UsersToSend { get; set; }

        public Guid ChannelId { get; set; }

        public string ChannelName { get; set; }

        public DateTime DateTime { get; set; }

        public Guid EventType { get; set; }

        public string MessageToSend { get; set; }

        public Guid ServerId { get; set; }
    }
}
