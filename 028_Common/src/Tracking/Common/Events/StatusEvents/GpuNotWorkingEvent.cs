/*
 * Status event with no payload that signals the graphics card is not working. It carries
 * attributes for serialization, a fixed Guid and archive-server distribution.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Сообщение об отсутствии работы видеокарты
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("4CB85395-DEC4-42C5-B563-D7F6958CF46A")]
    [DistributeEventOnArchiveServer(true, false)]
    public class GpuNotWorkingEvent : StatusEvent
    {
        public GpuNotWorkingEvent()
        {

        }
    }
}
