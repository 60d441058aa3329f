using System.Collections.Generic;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The push messages the assistant hands the server to send (sendpushnotifications).</summary>
    public class SendPushNotificationsToUsersRequestParameters
    {
        public List<PushNotification> PushNotifications { get; set; }
    }
}
