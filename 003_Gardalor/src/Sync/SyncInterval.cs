using System;

/// <summary>A gap of a channel's archive to fill from the remote archive.</summary>
internal class SyncInterval : IArchiveInterval
{
    public SyncInterval(DateTime start, DateTime end)
    {
        Start = start;
        End = end;
    }

    public DateTime Start { get; }

    public DateTime End { get; }
}
