using System;
using System.Collections.Generic;

/// <summary>A source the RTSP server describes and plays: its tracks and, for the archive, where playing starts.</summary>
internal interface IFrame
{
    IEnumerable<IFrameSegment> Tracks { get; }

    DateTime? StartTime { get; }
}
