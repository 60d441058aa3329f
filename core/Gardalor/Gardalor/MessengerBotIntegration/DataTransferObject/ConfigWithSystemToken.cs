using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>The system's config as the bot service and the assistant keep it, with the token they know the system by.</summary>
    public class ConfigWithSystemToken
    {
        public Guid SystemToken { get; set; }

        public MessengerConfig Config { get; set; }
    }
}
