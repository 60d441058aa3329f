using System;
using System.Collections.Generic;
using Gardalor;

/// <summary>A source as a connection asked for it (its URL's parameters): the channel, its tracks and, for the archive, the start.</summary>
internal class RtspStreamDescription : IFrame
{
    public RtspStreamDescription(RtspConnectionParameters parameters, IChannelDescription channel, IEnumerable<IFrameSegment> tracks)
    {
        Parameters = parameters;
        Channel = channel;
        Tracks = tracks;
    }

    public RtspConnectionParameters Parameters { get; }

    public IChannelDescription Channel { get; }

    public IEnumerable<IFrameSegment> Tracks { get; }

    public DateTime? StartTime
    {
        get { return Parameters.IsArchiveMode ? Parameters.StartTime : null; }
    }
}
