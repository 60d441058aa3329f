using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Результат работы детектора.
    /// </summary>
    public struct DetectionResult
    {
        /// <summary>
        /// Детектор не нашел ниодного объекта.
        /// Перешел в конечное состояние.
        /// </summary>
        public static DetectionResult NotPresent { get; } = new DetectionResult(false);

        /// <summary>
        /// Детектор находится в промежуточном состоянии.
        /// </summary>
        public static DetectionResult Present { get; } = new DetectionResult(true, false, false);

        /// <summary>
        /// Первичный захват объекта.
        /// Детектор перешел в начальное состояние.
        /// </summary>
        public static DetectionResult Start { get; } = new DetectionResult(true, true, false);

        /// <summary>
        /// Потеря объекта.
        /// Детектор перешел в конечное состояние.
        /// </summary>
        public static DetectionResult End { get; } = new DetectionResult(false, false, true);

        /// <summary>
        /// Инициализирует новый экземпляр класса DetectionResult
        /// </summary>
        /// <param name="isPresent">Паременная отвечающая за то, что детектор весь процесс детектирования находился в одном состоянии.</param>
        /// <param name="isStart">Паременная отвечающая за то, что детектор пошёл на устойчивое детектирование</param>
        /// <param name="isEnd">Паременная отвечающая за состояние выхода</param>
        public DetectionResult(bool isPresent, bool isStart = false, bool isEnd = false)
        {
            IsPresent = isPresent;
            IsStart = isStart;
            IsEnd = isEnd;
            // The frame count starts at 0; because it has a setter, copies of the shared static
            // instances can carry their own counts.
            DetectionFrameCount = 0;
        }

        /// <summary>
        /// Паременная отвечающая за то, что детектор весь процесс детектирования находился в одном состоянии.
        /// </summary>
        public bool IsPresent { get; }

        /// <summary>
        /// Паременная отвечающая за то, что детектор пошёл на устойчивое детектирование
        /// </summary>
        public bool IsStart { get; }

        /// <summary>
        /// Паременная отвечающая за состояние выхода
        /// </summary>
        public bool IsEnd { get; }


        /// <summary>
        /// Количество кадров с объектом на изображении
        /// </summary>
        public long DetectionFrameCount { get; set; }

        public override string ToString()
        {
            return $"Has detection: {IsPresent}, start {IsStart}, end {IsEnd}";
        }
    }
}
