using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Класс события о статусе модуля детектирования
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("4CB85395-DEC4-42C5-B563-D7F6958CF46A")]
    [DistributeEventOnArchiveServer(true, false)]
    public class StatusEvent : RawEvent
    {
        public StatusEvent()
        {

        }
    }
}
