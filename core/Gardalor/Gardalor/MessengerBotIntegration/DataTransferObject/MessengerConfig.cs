using System;
using System.Collections.Generic;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>What the bot service and the assistant know of the system's config: its name and its channels.</summary>
    public class MessengerConfig
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<MessengerChannel> Channels { get; set; } = new List<MessengerChannel>();
    }
}
