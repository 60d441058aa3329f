using System;

namespace Dalledor.Primitives
{
    /// <summary>An integer size.</summary>
    [Serializable]
    public struct Size : IEquatable<Size>
    {
        public static readonly Size Empty = new Size();

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool IsEmpty => Width == 0 && Height == 0;

        public bool Equals(Size other) => Width == other.Width && Height == other.Height;

        public override bool Equals(object obj) => obj is Size other && Equals(other);

        public override int GetHashCode() => (Width * 397) ^ Height;

        public static bool operator ==(Size left, Size right) => left.Equals(right);

        public static bool operator !=(Size left, Size right) => !left.Equals(right);

        public override string ToString() => $"{{Width={Width}, Height={Height}}}";
    }
}
