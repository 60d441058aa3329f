using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace HardHatDetection.Common.Events
{
    /// <summary>
    /// A worker broke an alert's rule: ViolationType 0 no hard hat, 1 no safety vest, 2 no workwear; the
    /// rectangle is the worker, in fractions of the frame.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.HardHatDetection.AlertEventName")]
    [EventSource("AC4507D5-3F91-43B2-BD43-7832E7A984AD")]
    [EventSaveable(EventSaveMode.OnlyEvent, "HardHatAlert", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [Guid("80AFF4EB-7ED8-4DAB-981F-DBC7DCCD7B5F")]
    public sealed class HardHatDetectionAlertEvent : RawEvent
    {
        public HardHatDetectionAlertEvent(Guid alertZoneId, int violationType, Rect rect)
        {
            AlertZoneId = alertZoneId;
            ViolationType = violationType;
            Rect = rect;
        }

        [EventFieldSaveableOrScenariesUsable(0)]
        [EventFieldIsUsedInHttpApi]
        public Guid AlertZoneId;

        [EventFieldSaveableOrScenariesUsable(1)]
        [EventFieldIsUsedInHttpApi]
        public int ViolationType;

        public Rect Rect;

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.HardHatDetection.AlertEventName);
        }
    }
}
