using System;
using System.Windows;

namespace Gardalor.Analysis
{
    /// <summary>
    /// One moving object of a motion map: its box in the map's cells (see MotionMap.Width and Height)
    /// and how many map pixels moved inside it.
    /// </summary>
    [Serializable]
    public class MotionObject
    {
        private readonly Rect _relativeRect;

        public MotionObject(Rect relativeRect, int objectPixelsCount)
        {
            _relativeRect = relativeRect;
            ObjectPixelsCount = objectPixelsCount;
        }

        public int ObjectPixelsCount { get; }

        public Rect GetRelativeResponse()
        {
            return _relativeRect;
        }
    }
}
