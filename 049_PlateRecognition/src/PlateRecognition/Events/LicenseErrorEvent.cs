/*
 * Serializable event with no fields; its type alone reports a license error.
 */
using System;
using Gardalor.RealTimeFrameProviding;

namespace PlateRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    public class LicenseErrorEvent : RawEvent
    {
        public LicenseErrorEvent()
        {
        }
    }
}
