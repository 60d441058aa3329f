using System;
using Dalledor.Diagnostics.Logs;
using Dalledor.Video;

namespace Recar2.Core
{
    /// <summary>What a channel's features see of it.</summary>
    internal interface IVideoChannelContext
    {
        int VideoChannelId { get; }

        ILog Log { get; }

        IVideoSource VideoSource { get; }

        /// <summary>Whether the channel runs (between VideoChannelStarted and VideoChannelStopped).</summary>
        bool IsWorking { get; }

        event EventHandler VideoChannelStarted;

        event EventHandler VideoChannelStopped;
    }
}
