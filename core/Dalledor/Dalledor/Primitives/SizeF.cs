using System;

namespace Dalledor.Primitives
{
    /// <summary>A size of single precision.</summary>
    [Serializable]
    public struct SizeF : IEquatable<SizeF>
    {
        public static readonly SizeF Empty = new SizeF();

        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public bool Equals(SizeF other) => Width.Equals(other.Width) && Height.Equals(other.Height);

        public override bool Equals(object obj) => obj is SizeF other && Equals(other);

        public override int GetHashCode() => (Width.GetHashCode() * 397) ^ Height.GetHashCode();

        public override string ToString() => $"{{Width={Width}, Height={Height}}}";
    }
}
