using System;

namespace Gardalor
{
    /// <summary>
    /// Something shown inside a channel (the channel itself, a stream or a zone of it): the channel's id.
    /// </summary>
    public interface IChannelContentDescription
    {
        Guid Id { get; }
    }
}
