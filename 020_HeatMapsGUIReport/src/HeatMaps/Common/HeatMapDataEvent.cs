using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace HeatMaps.Common
{
    /// <summary>
    /// The heat map analyst's record of one interval (IntervalStart to the event's time): how long
    /// something moved in each cell of a Width x Height grid over the frame (Activity, row by row, in
    /// frames). The heat maps report sums these.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [EventSource("EDF48EE0-78B0-45C0-93A0-98E739996124")]
    [EventSaveable(EventSaveMode.OnlyEvent, "HeatMap", EventGenerationFrequency.Often)]
    [Guid("B4E0AF5B-AF7E-4942-A977-F23835762C9A")]
    public sealed class HeatMapDataEvent : RawEvent
    {
        public HeatMapDataEvent(int width, int height, int[] activity, DateTime intervalStart, DateTime eventTime)
        {
            Width = width;
            Height = height;
            Activity = activity;
            IntervalStart = intervalStart;
            EventTime = eventTime;
        }

        public int Width;

        public int Height;

        public int[] Activity;

        public DateTime IntervalStart;
    }
}
