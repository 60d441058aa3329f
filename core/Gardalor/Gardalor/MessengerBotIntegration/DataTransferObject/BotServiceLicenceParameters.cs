using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>The company account's subscription as the bot service reports it.</summary>
    public class BotServiceLicenceParameters
    {
        public string Login { get; set; }

        public int CurrentUsersCount { get; set; }

        public int MaxUserCount { get; set; }

        public DateTime ExpirationDateTimeUtc { get; set; }
    }
}
