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

        /// <summary>The analyst's answer, set where the command is carried out (the server, then the client from the server's answer).</summary>
        public object Answer { get; set; }
    }
}
