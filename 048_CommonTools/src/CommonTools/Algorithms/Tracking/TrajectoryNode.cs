using System;
using System.Windows;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Узел траектории
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public sealed class TrajectoryNode
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="TrajectoryNode"/>.
        /// </summary>
        /// <param name="objRect">Область объекта</param>
        /// <param name="time">Время</param>
        /// <param name="data">Данные</param>
        /// <param name="createdByMosse"> Создан трекером </param>
        public TrajectoryNode(Rect objRect, DateTime time, TrackerObjectData data, bool createdByMosse)
        {
            // Values are fixed at construction, and Data is kept by reference, so nodes may share
            // it. ObjPoint is the rect center, recomputed on each read: rect (0.2, 0.4) sized 0.2
            // gives (0.3, 0.5).
            ObjRect = objRect;
            Time = time;
            Data = data;
            // false marks a detector node, the only kind that updates LastUpdateByDetectorTime in
            // Trajectory.
            CreatedByMosse = createdByMosse;
        }

        /// <summary>
        /// Возвращает область объекта.
        /// </summary>
        /// <value>
        /// Область объекта.
        /// </value>
        public Rect ObjRect { get; }

        /// <summary>
        /// Возвращает время.
        /// </summary>
        /// <value>
        /// Время.
        /// </value>
        public DateTime Time { get; }

        /// <summary>
        /// Возвращает точку объекта.
        /// </summary>
        /// <value>
        /// Точка объекта.
        /// </value>
        public Point ObjPoint =>
            new Point(ObjRect.Left + ObjRect.Width / 2, ObjRect.Top + ObjRect.Height / 2);

        /// <summary>
        /// Создан трекером.
        /// </summary>
        /// <value>
        /// Создан трекером.
        /// </value>
        public bool CreatedByMosse { get; }

        /// <summary>
        /// Возвращает данные.
        /// </summary>
        /// <value>
        /// Данные.
        /// </value>
        public TrackerObjectData Data { get; }
    }
}
