using System;

/// <summary>Where the synchronisation of a channel starts: the time of the channel's last frame in the archive, if any.</summary>
internal interface IStartTimeSource
{
    DateTime? FirstFrameTime();
}
