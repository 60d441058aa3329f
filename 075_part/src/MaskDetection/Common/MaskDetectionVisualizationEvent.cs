using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace MaskDetection.Common
{
    /// <summary>The faces found in a frame, with and without masks, for the channel's overlay.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("FE192655-7DC1-4F81-8853-58D44F14CE52")]
    public sealed class MaskDetectionVisualizationEvent : RawEvent
    {
        public MaskDetectionVisualizationEvent(List<Rect> maskedFaces, List<Rect> unmaskedFaces)
        {
            MaskedFaces = maskedFaces;
            UnmaskedFaces = unmaskedFaces;
        }

        public List<Rect> MaskedFaces;

        public List<Rect> UnmaskedFaces;
    }
}
