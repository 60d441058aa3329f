/*
 * Extends the zone visualization event with a list of head rectangles alongside the zone; the Guid
 * attribute gives the type a fixed identity for serialization as a host event.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace QueueCounter.Common.Events
{
    [Serializable]
    [DistributeEventOnArchiveServer]
    [GardalorSerializable]
    [Guid("66471C06-2100-44B9-9AB1-9685C56FD85F")]
    public sealed class DebugVisualizationEvent : VisualizationEvent
    {
        public IReadOnlyList<Rect> Heads { get; }

        public DebugVisualizationEvent(IReadOnlyList<Rect> heads, ZoneInfo zone) : base(zone)
        {
            Heads = heads;
        }
    }
}
