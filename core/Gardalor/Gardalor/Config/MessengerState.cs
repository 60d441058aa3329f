using System.ComponentModel;

namespace Gardalor.Config
{
    /// <summary>Where the bot's invitation to a messenger stands; Description holds the string key of its text.</summary>
    public enum MessengerState
    {
        [Description("Configurator.BotService.MessengerState.NotActivated")]
        NotActivated,
        [Description("Configurator.BotService.MessengerState.Invited")]
        Invited,
        [Description("Configurator.BotService.MessengerState.Activated")]
        Activated,
        [Description("Configurator.BotService.MessengerState.Hide")]
        Hide
    }
}
