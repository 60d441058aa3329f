using System;
using System.Windows;

/// <summary>An object the tracker found: its box in the frame's pixels, the frame's time, its id and when it appeared.</summary>
internal class DetectedObject
{
    public DetectedObject(Rect rect, DateTime time, Guid id, DateTime appearanceTime)
    {
        Rect = rect;
        Time = time;
        Id = id;
        AppearanceTime = appearanceTime;
    }

    public Rect Rect { get; }

    public DateTime Time { get; }

    public Guid Id { get; }

    public DateTime AppearanceTime { get; }
}
