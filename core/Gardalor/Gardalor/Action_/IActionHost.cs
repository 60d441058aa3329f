using System;

namespace Gardalor.Action_
{
    /// <summary>What an action runs for: its channel (Guid.Empty for none).</summary>
    public interface IActionHost
    {
        Guid ChannelId { get; }
    }
}
