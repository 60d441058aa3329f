using Dalledor;
using Dalledor.Primitives;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Area in normalized coordinates (Float value from 0 to 1).
    /// </summary>
    public struct AreaF
    {
        /// <summary>
        /// Full region.
        /// </summary>
        public static readonly AreaF FullRect = new AreaF(new PointF(0, 0), new PointF(1, 0), new PointF(1, 1), new PointF(0, 1));

        /// <summary>
        /// Gets region points.
        /// </summary>
        public PointF[] Points { get; }

        /// <summary>
        /// Creates new instance of <see cref="AreaF"/>.
        /// </summary>
        /// <param name="points">Region points.</param>
        public AreaF(params PointF[] points)
        {
            // Null is rejected, but an empty array is accepted; ToCropping maps an empty area to
            // CroppingF.Zero.
            Argument.IsNotNull(points, "points");

            // The array is stored as passed, so a caller that later changes it also changes this
            // area.
            Points = points;
        }

        /// <summary>
        /// Creates new instance of <see cref="AreaF"/> from crop value.
        /// </summary>
        /// <param name="val">Crop value.</param>
        /// <returns>Crop.</returns>
        public static AreaF FromCrop(float val)
        {
            // The upper bound is 0.5 because a crop of val from every side leaves a width of 1 -
            // 2*val; for example 0.1 gives corners at 0.1 and 0.9.
            Argument.IsInRange(0d, val, 0.5, "val");
            return new AreaF(new PointF(val, val), new PointF(1 - val, val), new PointF(1 - val, 1 - val), new PointF(val, 1 - val));
        }

        public bool Equals(AreaF other)
        {
            // This compares the two array references, not the points, so two areas built from
            // separate arrays with equal points are not equal.
            return Equals(Points, other.Points);
        }

        public override bool Equals(object obj)
        {
            return !(ReferenceEquals(null, obj)) && obj is AreaF && Equals((AreaF)obj);
        }

        public override int GetHashCode()
        {
            // The hash follows the array reference to stay consistent with Equals; a default
            // struct has null Points and hashes to 0.
            return Points?.GetHashCode() ?? 0;
        }
    }
}
