/*
 * Mutable value holding a time, magnitude, active flag and source identifier.
 */
using System;

public struct TimedSample
{
    public DateTime Time;
    public double Magnitude;
    public bool IsActive;
    public Guid SourceId;
}
