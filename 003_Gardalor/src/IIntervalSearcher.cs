/*
 * Searches a list of intervals for one that matches a time within a double tolerance.
 */
using System;
using System.Collections.Generic;

internal interface IIntervalSearcher
{
    bool TryFindInterval(List<IArchiveInterval> intervals, DateTime time, double tolerance, out IArchiveInterval interval);
}
