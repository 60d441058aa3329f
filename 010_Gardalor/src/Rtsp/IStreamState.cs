using System;
using Gardalor;

/// <summary>What a source plays: the channel and stream, live or archive from where, how fast and which way.</summary>
internal interface IStreamState
{
    Guid ChannelId { get; }

    StreamTypes StreamType { get; }

    bool IsArchiveMode { get; }

    bool IsSoundOn { get; }

    double Speed { get; }

    DateTime? StartTime { get; }

    bool IsForward { get; }

    /// <summary>Set once no further connection may join the source.</summary>
    bool IsCycleRestarted { get; set; }

    /// <summary>How many connections were matched to the source.</summary>
    int NumberOfMatchAttempts { get; set; }
}
