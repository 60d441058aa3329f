using System;
using Gardalor;

/// <summary>
/// The state of one source's stream (IStreamState): what the connection that opened it asked for, how
/// many connections joined it, and the source that plays it.
/// </summary>
internal class ArchiveRecordSet : IStreamState
{
    public ArchiveRecordSet(RtspConnectionParameters parameters, Guid channelId)
    {
        ChannelId = channelId;
        StreamType = parameters.StreamType;
        IsArchiveMode = parameters.IsArchiveMode;
        IsSoundOn = parameters.IsSoundOn;
        Speed = parameters.Speed;
        StartTime = parameters.StartTime;
        IsForward = parameters.IsForward;
    }

    public Guid ChannelId { get; }

    public StreamTypes StreamType { get; }

    public bool IsArchiveMode { get; }

    public bool IsSoundOn { get; }

    public double Speed { get; set; }

    public DateTime? StartTime { get; }

    public bool IsForward { get; }

    public bool IsCycleRestarted { get; set; }

    public int NumberOfMatchAttempts { get; set; }

    /// <summary>The size of the records read from the set, when the opener gave one.</summary>
    public uint? RecordSize { get; set; }

    /// <summary>The channel of the records read from the set, when the opener gave one.</summary>
    public ushort? RecordChannel { get; set; }

    /// <summary>The source that plays the stream.</summary>
    public RtspSource Source { get; set; }
}
