/*
 * Holds a report's time range and its channel list in readonly fields; the list reference is
 * stored as passed.
 */
using System;
using System.Collections.Generic;


public sealed class ReportResult
{
    public readonly DateTime Start;
    public readonly DateTime End;
    public readonly List<ChannelDescription> _Sources;


    public ReportResult(DateTime firstTime, DateTime lastTime, List<ChannelDescription> sources)
    {
        Start = firstTime;
        End = lastTime;
        _Sources = sources;
    }
}
