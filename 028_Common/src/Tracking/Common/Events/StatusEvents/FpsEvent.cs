using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;
namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Сообщение о текущем FPS на выходе детектора.
    /// ВНИМАНИЕ! Событие в состоянии `Классификатор запущен`
    /// обязательно должно отправляться каждую секунду
    /// (или как только FPS изменился).
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("144CDCB5-A01A-4FB1-B10B-D79E94C2A31F")]
    [DistributeEventOnArchiveServer(true, false)]
    public class FpsEvent : StatusEvent
    {
        /// <summary>
        /// Only the values are stored here; the sender must keep the once-per-second rate while the
        /// classifier runs.
        /// </summary>
        private readonly double _fps;
        /// <summary>
        /// The sender decides whether the rate counts as low; this class keeps no threshold of its
        /// own.
        /// </summary>
        private readonly bool _isLow;

        /// <summary>
        /// Конструктор, принимает текущий FPS и признак низкого FPS
        /// </summary>
        public FpsEvent(double fps, bool isLow)
        {
            _fps = fps;
            _isLow = isLow;
        }

        /// <summary>
        /// Текущий FPS на выходе детектора
        /// </summary>
        public double Fps => _fps;

        /// <summary>
        /// Воспринимать ли значение как сигнал о низком FPS
        /// </summary>
        public bool IsLow => _isLow;
    }
}
