using System;

namespace Dalledor.Primitives
{
    /// <summary>A point of single precision coordinates.</summary>
    [Serializable]
    public struct PointF : IEquatable<PointF>
    {
        public static readonly PointF Empty = new PointF();

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public bool Equals(PointF other) => X.Equals(other.X) && Y.Equals(other.Y);

        public override bool Equals(object obj) => obj is PointF other && Equals(other);

        public override int GetHashCode() => (X.GetHashCode() * 397) ^ Y.GetHashCode();

        public override string ToString() => $"{{X={X}, Y={Y}}}";
    }
}
