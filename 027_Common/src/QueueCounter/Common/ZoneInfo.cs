/*
 * Immutable snapshot of one zone passed inside visualization events: its Id, name, polygon points,
 * current count and RelRect. The constructor sets every value once, and the points list is kept by
 * reference as given.
 */
using Gardalor;
using System;
using System.Collections.Generic;
using System.Windows;

namespace QueueCounter.Common
{
    [Serializable]
    [GardalorSerializable]
    public sealed class ZoneInfo
    {
        public Guid Id { get; }

        public string Name { get; }

        public IReadOnlyList<Point> PolygonPoints { get; }
        public int CurrentCount { get; }

        public Rect RelRect { get; }

        public ZoneInfo(Guid id, string name, IReadOnlyList<Point> polygonPoints, int currentCount, Rect relRect)
        {
            Id = id;
            Name = name;
            PolygonPoints = polygonPoints;
            CurrentCount = currentCount;
            RelRect = relRect;
        }
    }
}
