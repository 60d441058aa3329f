using System;

namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes
{
    /// <summary>A system user a push message goes to.</summary>
    public class PushNotificationUser
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
