/*
 * Declares a host event with no payload, so the event type itself is the signal; it is registered
 * with the host when the plugin initializes.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace QueueCounter.Common.Events
{
    [Serializable]
    [DistributeEventOnArchiveServer]
    [GardalorSerializable]
    [Guid("736322F8-A7FF-44F7-BAE1-21292FA3321E")]
    public sealed class ModuleNotInstalledEvent : RawEvent
    {
        public ModuleNotInstalledEvent()
        {
        }
    }
}
