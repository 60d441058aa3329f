using System.ComponentModel;

namespace Gardalor.Config
{
    /// <summary>The messengers the bot service reaches a bot user in; Description holds the string key of its name.</summary>
    public enum MessengersChannelType
    {
        [Description("Configurator.BotService.MessengersChannelType.Telegram")]
        Telegram,
        [Description("Configurator.BotService.MessengersChannelType.Viber")]
        Viber
    }
}
