/*
 * Holds a tracked id and the Environment.TickCount recorded by the last Touch; Alive passes that
 * tick and a span of 2000 to TickTimer.IsWithin, and SetTrackedId replaces the id without
 * resetting the tick.
 */
using System;

internal sealed class TimeoutTracker
{
    private const int PublishedFrameMaxDuration = 2000;

    /// <summary>
    /// Zero until Touch is first called.
    /// </summary>
    private int publishTimestamp;

    public TimeoutTracker(Guid frameId)
    {
        this.TrackedId = frameId;
    }

    public Guid TrackedId { get; private set; }

    public bool Alive()
    {
        return TickTimer.IsWithin(publishTimestamp, PublishedFrameMaxDuration);
    }

    public void Touch()
    {
        publishTimestamp = Environment.TickCount;
    }

    public void SetTrackedId(Guid frameId)
    {
        TrackedId = frameId;
    }
}
