using System;
using System.Windows;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>
    /// The common part of the detector's events: where in the frame (in fractions of its size) the
    /// smoke or fire is, and how sure the detector is of it.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public abstract class SmokeFireBaseEvent : RawEvent
    {
        protected SmokeFireBaseEvent(Rect smokeZoneFrame, DetectorState state)
        {
            SmokeZoneFrame = smokeZoneFrame;
            State = state;
        }

        public Rect SmokeZoneFrame;

        public DetectorState State;
    }
}
