/*
 * Declares a marker attribute that ignores its string argument, and a mutable struct holding one
 * channel's in and out counts at a UTC time.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;

internal class MelviRixAttribute : Attribute
{
    public MelviRixAttribute(string exclusions)
    {
    }
}

public struct ChannelCountSample
{
    public DateTime TimepointUtc;
    public long InCount;
    public long OutCount;
    public long Duration;

    public DateTime Time => TimepointUtc;
}
