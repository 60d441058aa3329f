using System;

namespace Dalledor.Primitives
{
    /// <summary>A rectangle of single precision.</summary>
    [Serializable]
    public struct RectangleF
    {
        public RectangleF(PointF location, SizeF size)
        {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public SizeF Size => new SizeF(Width, Height);

        public override string ToString() => $"{{X={X}, Y={Y}, Width={Width}, Height={Height}}}";
    }
}
