/*
 * Single shared clock that returns the current UTC time. Callers use Instance, since the
 * constructor is private.
 */
using System;

public class UtcDateTimeProvider : IDateTimeProvider
{
    private UtcDateTimeProvider()
    {
    }

    public static readonly IDateTimeProvider Instance = new UtcDateTimeProvider();

    public DateTime NowUtc => DateTime.UtcNow;
}
