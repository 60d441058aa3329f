using System.Collections.Generic;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>How many enabled channels a server has and which of them do not work.</summary>
    public class ChannelsInfo
    {
        public int TotalChannelsCount { get; set; }

        public int BrokenChannelsCount { get; set; }

        public List<string> BrokenChannelsName { get; set; } = new List<string>();
    }
}
