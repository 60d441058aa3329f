using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace AutoZoom
{
    /// <summary>
    /// Raised when the PTZ camera zooms in on an object found in its view; the rectangle is the
    /// object's place in the frame, in fractions of its size.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.AutoZoom.AutoZoomEventName")]
    [EventSource("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6")]
    [EventSaveable(EventSaveMode.OnlyEvent, "AutoZoom", EventGenerationFrequency.Rarely)]
    [Guid("A2CE9895-56C4-48A7-BA94-B4C73EBDD623")]
    public sealed class AutoZoomEvent : RawEvent
    {
        public AutoZoomEvent(Rect objectRect, DateTime eventTime)
        {
            ObjectRect = objectRect;
            EventTime = eventTime;
        }

        public Rect ObjectRect;

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.AutoZoom.AutoZoomEventName);
        }
    }
}
