using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Траектория
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class Trajectory
    {
        /// <summary>
        /// Узлы
        /// </summary>
        private readonly List<TrajectoryNode> _nodes;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Trajectory"/>.
        /// </summary>
        public Trajectory()
        {
            // A new trajectory has no nodes and is Undefined; AddNode sets the status once four
            // nodes exist.
            Id = Guid.NewGuid();
            FramesWithoutUpdate = 0;
            HasTriggeredAlarmBefore = 0;
            _nodes = new List<TrajectoryNode>();
            IsOutOfFrame = false;
            StuckStatus = StuckStatus.Undefined;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Trajectory"/>.
        /// </summary>
        /// <param name="id">Идентификатор</param>
        public Trajectory(Guid id)
        {
            Id = id;
            FramesWithoutUpdate = 0;
            HasTriggeredAlarmBefore = 0;
            _nodes = new List<TrajectoryNode>();
            StuckStatus = StuckStatus.Undefined;
        }

        /// <summary>
        /// Builds new node objects that share Data with the source. IsFinished,
        /// LastUpdateByDetectorTime and PrevDrawTime are not copied and keep their defaults.
        /// </summary>
        public Trajectory(Trajectory tr)
        {
            Id = tr.Id;
            IsOutOfFrame = tr.IsOutOfFrame;
            FramesWithoutUpdate = tr.FramesWithoutUpdate;
            HasTriggeredAlarmBefore = tr.HasTriggeredAlarmBefore;
            _nodes = new List<TrajectoryNode>();
            foreach (TrajectoryNode node in tr.Nodes)
            {
                _nodes.Add(new TrajectoryNode(node.ObjRect, node.Time, node.Data, node.CreatedByMosse));
            }

            StuckStatus = tr.StuckStatus;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Trajectory"/>.
        /// </summary>
        /// <param name="id">Идентификатор</param>
        /// <param name="framesWithoutUpdate">Количество кадров без обновления</param>
        /// <param name="nodes">Узлы</param>
        [JsonConstructor]
        private Trajectory(Guid id, int framesWithoutUpdate, List<TrajectoryNode> nodes)
        {
            // Used by Json.NET. The node list is taken as given, and the status starts as Moving
            // rather than Undefined.
            Id = id;
            FramesWithoutUpdate = framesWithoutUpdate;
            _nodes = nodes;
            StuckStatus = StuckStatus.Moving;
        }

        /// <summary>
        /// Возвращает узлы.
        /// </summary>
        /// <value>
        /// Узлы.
        /// </value>
        public IReadOnlyList<TrajectoryNode> Nodes => _nodes;

        /// <summary>
        /// Возвращает идентификатор.
        /// </summary>
        /// <value>
        /// Идентификатор.
        /// </value>
        public Guid Id { get; private set; }

        /// <summary>
        /// Возвращает количество кадров без обновления
        /// </summary>
        /// <value>
        /// Количество кадров без обновления
        /// </value>
        public int FramesWithoutUpdate { get; private set; }

        /// <summary>
        /// Возвращает или задает значение, показывающее что траектория закончена.
        /// </summary>
        /// <value>
        /// Значение, показывающее что траектория закончена.
        /// </value>
        public bool IsFinished { get; set; }

        /// <summary>
        /// Возвращает или задает значение, показывающее что траектория ranaway (за пределами кадра).
        /// </summary>
        /// <value>
        /// Значение, показывающее что траектория ranaway (за пределами кадра).
        /// </value>
        public bool IsOutOfFrame { get; set; }

        /// <summary>
        /// Возвращает значение, показывающее что траектория двигается или стоит. Если потеряна, то возвращает Undefined. 
        /// Если не удалось хотя бы минимально точно определить, то также возвращает Undefined.
        /// </summary>
        /// <value>
        /// Значение, показывающее что траектория двигается или стоит. Если потеряна, то возвращает Undefined. 
        /// Если не удалось хотя бы минимально точно определить, то также возвращает Undefined.
        /// </value>
        public StuckStatus StuckStatus { get; private set; }

        /// <summary>
        /// Время последнего обновления объекта детектором.
        /// </summary>
        /// <value>
        /// Дата и время последнего обновления объекта детектором.
        /// </value>
        public DateTime LastUpdateByDetectorTime { get; private set; }

        /// <summary>
        /// Excluded from binary serialization, so it holds its default value after such a round
        /// trip.
        /// </summary>
        [NonSerialized]
        private DateTime _prevDrawTime;

        /// <summary>
        /// Время, когда траектория была отрисована в последний раз.
        /// </summary>
        /// <value>
        /// Время последней отрисовки.
        /// </value>
        public DateTime PrevDrawTime
        {
            get { return _prevDrawTime; }
            set { _prevDrawTime = value; }
        }

        /// <summary>
        /// Сколько времени прошло с момента последнего срабатывания траектории
        /// поментно через протокол
        /// </summary>
        public int HasTriggeredAlarmBefore { get; set; }

        /// <summary>
        /// Добавляет узел.
        /// </summary>
        /// <param name="node">Добавляемый узел</param>
        /// <param name="trackingLost">Значение, показывающее что отслеживание потеряно</param>
        public void AddNode(TrajectoryNode node, bool trackingLost)
        {
            // A lost frame adds no node and only counts the gap; any added node resets the count.
            if (trackingLost)
            {
                FramesWithoutUpdate++;
            }
            else
            {
                _nodes.Add(node);
                FramesWithoutUpdate = 0;

                // Only detector nodes move LastUpdateByDetectorTime; tracker nodes leave it
                // unchanged.
                if (!node.CreatedByMosse)
                {
                    LastUpdateByDetectorTime = node.Time;
                }
            }

            // Zero means no alarm yet. Once above zero, it grows by one on every call, lost frames
            // included.
            if (HasTriggeredAlarmBefore > 0)
            {
                HasTriggeredAlarmBefore++;
            }

            // Four nodes are needed for three steps; below that, the status keeps its previous
            // value.
            if (_nodes.Count >= 4)
            {
                bool isMoving = IsMoving(movesInSameDirection: 3);
                StuckStatus = isMoving ? StuckStatus.Moving : StuckStatus.Stuck;
            }

            // Caps the list at 500 by dropping the oldest nodes, then the leading tracker nodes,
            // so it starts with a detector node. Example: 501 nodes lose one, and if the next two
            // came from the tracker, 498 remain; with no detector node left, 500 stay.
            if (_nodes.Count > 500)
            {
                _nodes.RemoveRange(0, _nodes.Count - 500);
                var lastNodeCreatedFromDetection = _nodes.FirstOrDefault(n => !n.CreatedByMosse);
                int index = _nodes.IndexOf(lastNodeCreatedFromDetection);
                if (index >= 0)
                {
                    _nodes.RemoveRange(0, index);
                }
            }
        }

        /// <summary>
        /// Возвращает сокращённую траекторию
        /// </summary>
        public Trajectory GetThinnedOutTrajectory()
        {
            var frameRect = new Rect(0, 0, 1, 1);

            // The initializer replaces the Guid made by the default constructor with this Id.
            var tr = new Trajectory
                {
                    Id = this.Id,
                    FramesWithoutUpdate = this.FramesWithoutUpdate,
                    HasTriggeredAlarmBefore = this.HasTriggeredAlarmBefore,
                    IsFinished = this.IsFinished,
                    IsOutOfFrame = this.IsOutOfFrame
                };

            int startIndex = 0;

            if (this.Nodes.Count > 500)
            {
                startIndex = this.Nodes.Count - 500;
            }

            // Takes pairs (i, i + 3) for i a multiple of 3, counted from the list start, not from
            // startIndex. Example with 7 nodes: pairs (0,3) and (3,6) give nodes 0, 3, 3, 6.
            for (int i = startIndex; i + 3 <= this.Nodes.Count - 1; i++)
            {
                if (i % 3 == 0)
                {
                    // Rect.Contains includes the edges; a pair is skipped if either center lies
                    // outside the unit frame.
                    bool haveToIgnore1 = !frameRect.Contains(this.Nodes[i].ObjPoint);
                    bool haveToIgnore2 = !frameRect.Contains(this.Nodes[i + 3].ObjPoint);

                    if (haveToIgnore1 || haveToIgnore2)
                    {
                        continue; //пропускаем отрисовку этого узла в траектории
                    }
                    else
                    {
                        tr._nodes.Add(this.Nodes[i]);
                        tr._nodes.Add(this.Nodes[i + 3]);
                    }
                }
            }

            tr.StuckStatus = this.StuckStatus;
            return tr;
        }

        /// <summary>
        /// Возвращает сокращённую траекторию
        /// </summary>
        /// <param name="dlim">Допустимое расстояние между точками, относительная длина диагонали кадра</param>
        public Trajectory GetThinnedOutTrajectoryByPreviousPointRegion(double dlim = 0.01)
        {
            var tr = new Trajectory
                {
                    Id = Id,
                    FramesWithoutUpdate = FramesWithoutUpdate,
                    HasTriggeredAlarmBefore = HasTriggeredAlarmBefore,
                    IsFinished = IsFinished
                };

            if (Nodes.Count == 0)
            {
                tr.StuckStatus = this.StuckStatus;
                return tr;
            }
            
            // The first and last nodes are always kept, and a middle node only if it is at least
            // dlim from the last kept node. Example: dlim 0.01 and x at 0, 0.004, 0.012, 0.02 drop
            // only 0.004.
            tr._nodes.Add(Nodes[0]);
            for (int i = 1; i < Nodes.Count - 1; i++)
            {
                double distance = GetDistance(tr.Nodes[tr.Nodes.Count - 1], Nodes[i]);
                if (distance >= dlim)
                {
                    tr._nodes.Add(Nodes[i]);
                }
            }

            // Keeps a one-node trajectory from adding its only node twice.
            if (Nodes.Count > 1)
            {
                tr._nodes.Add(Nodes[Nodes.Count - 1]);
            }

            tr.StuckStatus = this.StuckStatus;
            return tr;
        }

        /// <summary>
        /// Returns the newest detector node; throws IndexOutOfRangeException when there is none,
        /// including when there are no nodes.
        /// </summary>
        public static TrajectoryNode GetLastNodeCreatedFromDetection(Trajectory trajectory)
        {
            for (int i = trajectory.Nodes.Count - 1; i >= 0; i--)
            {
                TrajectoryNode addedNode = trajectory.Nodes[i];
                if (!addedNode.CreatedByMosse)
                {
                    return addedNode;
                }
            }

            throw new IndexOutOfRangeException("Failed to find node created from detection in trajectory");
        }

        /// <summary>
        /// Euclidean distance between node centers, in relative units.
        /// </summary>
        private static double GetDistance(TrajectoryNode node1, TrajectoryNode node2)
        {
            var x1 = node1.ObjPoint.X;
            var y1 = node1.ObjPoint.Y;

            var x2 = node2.ObjPoint.X;
            var y2 = node2.ObjPoint.Y;

            return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
        }

        /// <summary>
        /// Движется ли объект (выборочно анализируя последние <paramref name="movesInSameDirection"/> узлов)
        /// </summary>
        /// <param name="movesInSameDirection">Смещения в последовательно одинаковом направлении по X или Y</param>
        private bool IsMoving(int movesInSameDirection)
        {
            // Checks the last movesInSameDirection steps. It is moving only if every step goes the
            // same way on X, or every step on Y; equal coordinates count for neither. Example with
            // 3: X values 1, 2, 3, 3 give rX = 2, so not moving on X.
            if (Nodes.Count >= movesInSameDirection + 1)
            {
                int lX = 0;
                int rX = 0;
                int tY = 0;
                int bY = 0;
                for (int i = Nodes.Count - movesInSameDirection - 1; i < Nodes.Count - 1; i++)
                {
                    if (Nodes[i].ObjPoint.X < Nodes[i + 1].ObjPoint.X)
                    {
                        rX++;
                    }

                    if (Nodes[i].ObjPoint.X > Nodes[i + 1].ObjPoint.X)
                    {
                        lX++;
                    }

                    if (Nodes[i].ObjPoint.Y < Nodes[i + 1].ObjPoint.Y)
                    {
                        bY++;
                    }

                    if (Nodes[i].ObjPoint.Y > Nodes[i + 1].ObjPoint.Y)
                    {
                        tY++;
                    }
                }

                bool moveLeft = lX >= movesInSameDirection;
                bool moveRight = rX >= movesInSameDirection;
                bool moveUp = tY >= movesInSameDirection;
                bool moveBottom = bY >= movesInSameDirection;

                return moveLeft || moveRight || moveUp || moveBottom;
            }

            return false;
        }
    }
}
