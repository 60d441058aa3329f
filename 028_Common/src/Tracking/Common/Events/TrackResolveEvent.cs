using System;
using System.Runtime.InteropServices;

using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;

namespace Tracking.Common.Events
{
    /// <summary>
    /// Событие события. Передает траекторию на сторону BML.
    /// </summary>
    [Serializable, GardalorSerializable]
    [EventSource("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
    [DistributeEventOnArchiveServer(true, false)]
    [Guid("6A19F768-0E97-4A84-B476-CAFBD1DBFC65")]
    public class TrackResolveEvent : RawEvent
    {
        /// <summary>
        /// Конструктор для создания события, инициализация параметров, которые сериализуются и передаются на сервер
        /// </summary>
        public TrackResolveEvent(Trajectory trajectory)
        {
            // The trajectory is stored by reference and is fixed once the event has been created.
            Trajectory = trajectory;
        }
        /// <summary>
        /// Событие, обозначающее траекторию
        /// </summary>
        public Trajectory Trajectory { get; }
    }
}
