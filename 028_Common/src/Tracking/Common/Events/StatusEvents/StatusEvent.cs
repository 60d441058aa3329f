/*
 * Common base for detection-module status events. It adds no fields, so derived events such as
 * GpuNotWorkingEvent identify a status by their type alone.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Класс события о статусе модуля детектирования
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("2848C748-6BF4-4B50-8C6B-430CFA4EA14F")]
    [DistributeEventOnArchiveServer(true, false)]
    public class StatusEvent : RawEvent
    {
        public StatusEvent()
        {

        }
    }
}
