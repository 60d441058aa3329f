using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The saved state of a channel's analysis that a reserving server takes over with the channel.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ChannelAnalyserState
    {
    }
}
