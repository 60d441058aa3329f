using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Responses;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>How the bot service answered the registration of one bot user.</summary>
    internal class RegistrationBotUserResult
    {
        public BotUser BotUser { get; set; }

        public ResultStatus ResultStatus { get; set; }
    }
}
