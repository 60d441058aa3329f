using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>
    /// Raised when the detector finds fire in the view; saved, and used in scenarios.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.SmokeFireDetector.FireAlarmEventName")]
    [EventSource("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
    [EventSaveable(EventSaveMode.OnlyEvent, "FireAlarm", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [Guid("627ADCCB-214E-48CA-8516-353DFFDD5B54")]
    public class FireAlarmEvent : SmokeFireBaseEvent
    {
        public FireAlarmEvent(Rect smokeZoneFrame, DetectorState state)
            : base(smokeZoneFrame, state)
        {
        }

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.SmokeFireDetector.FireAlarmEventName);
        }
    }
}
