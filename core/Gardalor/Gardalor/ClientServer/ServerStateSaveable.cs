using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server's saved state: the analysis state of each channel it runs, by channel id.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerStateSaveable
    {
        public List<Tuple<Guid, ChannelAnalyserState>> ChannelsStates { get; set; } = new List<Tuple<Guid, ChannelAnalyserState>>();
    }
}
