using System;
using System.Runtime.InteropServices;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace Tampering.Common
{
    /// <summary>
    /// Raised when the camera's view was covered, defocused or moved.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.Tampering.TamperingAlertEventName")]
    [EventSource("2da2778d-cb72-4117-a486-40286100893a")]
    [EventSaveable(EventSaveMode.OnlyEvent, "TamperingAlert", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [Guid("B4CCF42C-7806-489F-9436-93C4D7DEE2CC")]
    public sealed class TamperingAlertEvent : RawEvent
    {
        public TamperingAlertEvent(TamperingType tamperingType, DateTime eventTime)
        {
            TamperingType = tamperingType;
            EventTime = eventTime;
        }

        [EventFieldLocalizedName("Plugins.Tampering.TamperingTypeParamName")]
        [EventFieldSaveableOrScenariesUsable(0)]
        [EventFieldIsUsedInHttpApi]
        public TamperingType TamperingType;

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.Tampering.TamperingAlertEventName + ": " + TamperingType);
        }
    }
}
