using System;
using System.Collections.Generic;
using System.Windows;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// One alert of the old tracker settings: a line or zone in frame-relative points.
    /// </summary>
    [Serializable]
    public class Alert
    {
        public Guid ProcessorGuid;

        public string Name;

        public AlertType AlertType;

        public List<Point> Points;

        public Direction Direction;

        /// <summary>
        /// Seconds an object must stay for a long-stay alert.
        /// </summary>
        public int Time;
    }
}
