/*
 * A time span exposed as read-only Start and End DateTime values.
 */
using System;

internal interface IArchiveInterval
{
    DateTime Start { get; }
    DateTime End { get; }
}
