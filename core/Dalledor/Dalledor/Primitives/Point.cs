using System;

namespace Dalledor.Primitives
{
    /// <summary>An integer point.</summary>
    [Serializable]
    public struct Point : IEquatable<Point>
    {
        public static readonly Point Empty = new Point();

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public bool Equals(Point other) => X == other.X && Y == other.Y;

        public override bool Equals(object obj) => obj is Point other && Equals(other);

        public override int GetHashCode() => (X * 397) ^ Y;

        public static bool operator ==(Point left, Point right) => left.Equals(right);

        public static bool operator !=(Point left, Point right) => !left.Equals(right);

        public override string ToString() => $"{{X={X}, Y={Y}}}";
    }
}
