using System.Linq;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;

/// <summary>The part of the common config the bot service and the assistant are told: its name and channels.</summary>
internal static class MessengerConfigConverter
{
    public static MessengerConfig ConvertToMessengerConfig(this CommonConfig commonConfig)
    {
        return new MessengerConfig
        {
            Id = commonConfig.Id,
            Name = commonConfig.Name,
            Channels = commonConfig.ChannelsConfig.SecChannels
                .Select(channel => new MessengerChannel { Id = channel.Id, Name = channel.Name, IsDisabled = channel.IsDisabled }).ToList()
        };
    }
}
