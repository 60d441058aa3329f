/*
 * Fixed limits: 120 history entries, 10 minimum samples, motion scales 4 and 16, and a 250 ms
 * window.
 */
using System;

internal static class DetectionDefaults
{
    internal const int MaxHistoryCount = 120;
    internal const int MinSamples = 10;
    internal const double MotionScale = 4d;
    internal const double MaxMotionScale = 16d;
    internal static TimeSpan DefaultWindow = TimeSpan.FromMilliseconds(250);
}
