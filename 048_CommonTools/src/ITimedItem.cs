/*
 * An item tied to a track key and a timestamp.
 */
using System;

public interface ITimedItem
{
    IRecordKey Track { get; }
    DateTime Timestamp { get; }
}
