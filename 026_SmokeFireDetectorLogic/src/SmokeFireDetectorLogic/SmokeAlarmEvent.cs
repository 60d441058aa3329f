using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>
    /// Raised when the detector finds smoke in the view; saved, and used in scenarios.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.SmokeFireDetector.SmokeAlarmEventName")]
    [EventSource("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
    [EventSaveable(EventSaveMode.OnlyEvent, "SmokeAlarm", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [Guid("25580F63-6777-4335-B995-8B0675E1A7E9")]
    public class SmokeAlarmEvent : SmokeFireBaseEvent
    {
        public SmokeAlarmEvent(Rect smokeZoneFrame, DetectorState state)
            : base(smokeZoneFrame, state)
        {
        }

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.SmokeFireDetector.SmokeAlarmEventName);
        }
    }
}
