/*
 * Declares a payload-free host event whose type alone carries the meaning; like the other events
 * here, it is registered in QueueCounterPlugin.Initialize.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Events;
using Gardalor.RealTimeFrameProviding;

namespace QueueCounter.Common.Events
{
    [Serializable]
    [GardalorSerializable]
    [Guid("D4268A04-60BF-4A63-9531-00171BA8B818")]
    [DistributeEventOnArchiveServer]
    public sealed class NnEngineNotInitializedEvent : RawEvent
    {
        public NnEngineNotInitializedEvent()
        {
        }
    }
}
