using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events
{
    /// <summary>
    /// Событие обновления значения счетчиков
    /// </summary>
    [Serializable, GardalorSerializable, EventNotUseInScenarios, Guid("EB4D4043-82B1-4A01-B89E-64CB030DE450")]
    public class CountersUpdatedEvent : RawEvent
    {
        public long InCount { get; }
        public long OutCount { get; }


        /// <summary>
        /// Конструктор для созданием события, инициализация параметров, которые сериализуются и передаются на сервер
        /// </summary>
        public CountersUpdatedEvent(long inCount, long outCount)
        {
            // The counts are passed through as given, with no check that they are non-negative.
            InCount = inCount;
            OutCount = outCount;
        }
    }
}
