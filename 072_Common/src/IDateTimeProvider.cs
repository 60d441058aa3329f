using System;

/// <summary>
/// The clock the event receivers read, so that a test can set the time.
/// </summary>
public interface IDateTimeProvider
{
    DateTime NowUtc { get; }
}
