using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using static Localization.Strings.Common.Tracker;
using Newtonsoft.Json;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Тип зоны для отслеживания
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public enum AlertZoneType
    {
        /// <summary>
        /// Пересечение линии
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionLineIntersection")]
        LineIntersection,
        /// <summary>
        /// Движение в зоне
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionMovingInZone")]
        MovingInZone,
        /// <summary>
        /// Долгое перемещение в зоне
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionLongTimeZoneMoving")]
        LongTimeZoneMoving,
        /// <summary>
        /// Alarm: the overlay lists every event of this type, not only the first per trajectory
        /// </summary>
        Alarm
    }

    /// <summary>
    /// Направление для зоны
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public enum AlertZoneDirection
    {
        /// <summary>
        /// Оба направления
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionBothDirection")]
        Both,
        /// <summary>
        /// Одно направление
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionDirectionOne")]
        DirectionOne,
        /// <summary>
        /// Второе направление
        /// </summary>
        [Description("Common.Tracker.TrackerUtils.DescriptionDirectionSecond")]
        DirectionSecond,
    }

    /// <summary>
    /// Зона для отслеживания
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class AlertZone
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        private Guid _zoneId;

        /// <summary>
        /// Имя
        /// </summary>
        private string _name;

        /// <summary>
        /// Тип
        /// </summary>
        private AlertZoneType _type;

        /// <summary>
        /// Точки в относительных координатах (0..1)
        /// </summary>
        private List<Point> _points;

        /// <summary>
        /// Направление
        /// </summary>
        private AlertZoneDirection _direction;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="AlertZone"/>.
        /// </summary>
        /// <param name="type">Тип</param>
        [JsonConstructor]
        public AlertZone(Guid zoneId, string name, AlertZoneType type, List<Point> points, AlertZoneDirection direction)
        {
            _zoneId = zoneId;
            _name = name;
            _type = type;
            // The list is kept by reference, so later changes made by the caller show through
            // Points.
            _points = points;
            _direction = direction;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="AlertZone"/>.
        /// </summary>
        /// <param name="type">Тип</param>
        public AlertZone(AlertZoneType type)
        {
            // A zone built from a type always gets a fresh identifier, and its name and shape come
            // from that type.
            _zoneId = Guid.NewGuid();
            _type = type;

            // Every type other than the two above, MovingInZone included, gets the whole-frame
            // area.
            switch (type)
            {
                case AlertZoneType.LineIntersection:
                    InitLineIntersection();
                    break;

                case AlertZoneType.LongTimeZoneMoving:
                    InitLongTimeZoneMoving();
                    break;

                default:
                    InitMovingZone();
                    break;
            }

            // New zones start with a single direction rather than Both.
            _direction = AlertZoneDirection.DirectionOne;
        }

        /// <summary>
        /// Возвращает идентификатор.
        /// </summary>
        /// <value>
        /// Идентификатор.
        /// </value>
        public Guid ZoneId => _zoneId;

        /// <summary>
        /// Возвращает имя.
        /// </summary>
        /// <value>
        /// Имя.
        /// </value>
        public string Name => _name;

        /// <summary>
        /// Возвращает тип.
        /// </summary>
        /// <value>
        /// Тип.
        /// </value>
        public AlertZoneType Type => _type;

        /// <summary>
        /// Возвращает точки.
        /// </summary>
        /// <value>
        /// Точки.
        /// </value>
        public List<Point> Points => _points;

        /// <summary>
        /// Возвращает направление.
        /// </summary>
        /// <value>
        /// Направление.
        /// </value>
        public AlertZoneDirection Direction => _direction;

        /// <summary>
        /// Возвращает значение, показывающее что зона должна срабатывать при нахождении объекта внутри
        /// </summary>
        /// <value>
        /// Значение, показывающее что зона должна срабатывать при нахождении объекта внутри
        /// </value>
        public bool IsZoneAlert => _type == AlertZoneType.MovingInZone || _type == AlertZoneType.LongTimeZoneMoving;

        /// <summary>
        /// Инициализирует зону движения.
        /// </summary>
        private void InitMovingZone()
        {
            // Covers the whole frame, corners (0,0) to (1,1) in relative coordinates.
            _name = TrackerUtils.DescriptionMovingInZone;

            _points = new List<Point>
            {
                new Point(0, 0),
                new Point(1, 0),
                new Point(1, 1),
                new Point(0, 1)
            };
        }

        /// <summary>
        /// Инициализирует зону пересечения линий.
        /// </summary>
        private void InitLineIntersection()
        {
            _name = TrackerUtils.AlertTypeLineIntersection;

            // IsZoneAlert is false for this type; the two points are the diagonal from (0.25,0.25)
            // to (0.75,0.75).
            _points = new List<Point>
            {
                new Point(0.25, 0.25),
                new Point(0.75, 0.75)
            };
        }

        /// <summary>
        /// Инициализирует зону долгого отслеживания.
        /// </summary>
        private void InitLongTimeZoneMoving()
        {
            _name = TrackerUtils.DescriptionLongTimeZoneMoving;

            // A centered square from 0.25 to 0.75 on both axes, a quarter of the frame area.
            _points = new List<Point>
            {
                new Point(0.25, 0.25),
                new Point(0.75, 0.25),
                new Point(0.75, 0.75),
                new Point(0.25, 0.75)
            };
        }
    }
}
