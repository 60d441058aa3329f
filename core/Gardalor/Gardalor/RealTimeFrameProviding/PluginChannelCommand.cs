using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A plug-in's own command to its server side on a channel.</summary>
    [Serializable, GardalorSerializable]
    public class PluginChannelCommand : ChannelCommand
    {
        public PluginChannelCommand(Guid pluginId, Guid channelId, object command)
            : base(new[] { channelId })
        {
            PluginId = pluginId;
            Command = command;
        }

        public Guid PluginId { get; set; }

        public object Command { get; set; }
    }
}
