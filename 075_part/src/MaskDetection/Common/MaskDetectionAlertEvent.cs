using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common
{
    /// <summary>Raised when a face without a mask is found; the rectangle is the face, in fractions of the frame.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventTreePath(new[] { "EventTree.Analysers" })]
    [EventLocalizedName("Plugins.MaskDetection.MaskDetectionAlertEventName")]
    [EventSource("6BD43794-EB8D-4531-BDA2-1660793BD025")]
    [EventSaveable(EventSaveMode.OnlyEvent, "MaskDetectionAlert", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [Guid("636925B3-E00A-4CAC-AB1C-02804106339B")]
    public sealed class MaskDetectionAlertEvent : RawEvent
    {
        public MaskDetectionAlertEvent(Rect faceRect, DateTime eventTime)
        {
            FaceRect = faceRect;
            EventTime = eventTime;
        }

        public Rect FaceRect;

        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Localization.Strings.Plugins.MaskDetection.MaskDetectionAlertEventName);
        }
    }
}
