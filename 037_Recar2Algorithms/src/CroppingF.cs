using System;
using Dalledor;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Crop settings in normalized coordinates (Float value from 0 to 1).
    /// </summary>
    public struct CroppingF : IEquatable<CroppingF>
    {
        /// <summary>
        /// No crop.
        /// </summary>
        public static CroppingF Zero { get; } = new CroppingF(0, 0, 0, 0);

        /// <summary>
        /// Gets left crop coordinate.
        /// </summary>
        public float Left { get; }

        /// <summary>
        /// Gets top crop coordinate.
        /// </summary>
        public float Top { get; }

        /// <summary>
        /// Gets right crop coordinate.
        /// </summary>
        public float Right { get; }

        /// <summary>
        /// Gets bottom crop coordinate.
        /// </summary>
        public float Bottom { get; }

        /// <summary>
        /// Creates new instance of normilized <see cref="CroppingF"/>.
        /// </summary>
        /// <param name="left">Left crop coordinate.</param>
        /// <param name="top">Top crop coordinate.</param>
        /// <param name="right">Right crop coordinate.</param>
        /// <param name="bottom">Bottom bottom coordinate.</param>
        public CroppingF(float left, float top, float right, float bottom) : this()
        {
            // Only negative values are rejected; a sum above 1, such as left plus right, is not
            // checked.
            Argument.IsNotNegative(left, "left");
            Argument.IsNotNegative(top, "top");
            Argument.IsNotNegative(right, "right");
            Argument.IsNotNegative(bottom, "bottom");

            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public static bool operator ==(CroppingF a, CroppingF b)
        {
            // Exact float equality is used here, so values computed by different routes may
            // compare unequal.
            return a.Left == b.Left && a.Top == b.Top
                   && a.Right == b.Right && a.Bottom == b.Bottom;
        }

        public static bool operator !=(CroppingF a, CroppingF b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // XOR hashing makes crops with the same values in swapped sides collide, which is
            // allowed but weakens hashing.
            return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is CroppingF && this == (CroppingF)obj;
        }

        public bool Equals(CroppingF other)
        {
            return this == other;
        }

        public override string ToString()
        {
            return $"Left={Left}, Top={Top}, Right={Right}, Bottom={Bottom}";
        }
    }
}
