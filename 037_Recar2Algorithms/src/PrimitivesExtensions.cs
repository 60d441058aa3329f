/*
 * Converts between two normalized crop forms: AreaF, which lists corner points, and CroppingF,
 * which holds margins measured from each edge. It also converts between integer rectangles and
 * their corner points. ToCropping takes the bounding box of an area's points, and ToArea builds
 * the four corners from the margins in the reverse direction. ToBoundedRectangle here rejects null
 * or empty input.
 */
using Dalledor;
using Dalledor.Primitives;
using Dalledor.Verify;
using Point = Dalledor.Primitives.Point;
using Rectangle = Dalledor.Primitives.Rectangle;
using Size = Dalledor.Primitives.Size;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Extensions for primitives.
    /// </summary>
    public static class PrimitivesExtensions
    {
        /// <summary>
        /// Converts <see cref="AreaF"/> to <see cref="CroppingF"/>.
        /// </summary>
        /// <param name="area">Area to convert.</param>
        /// <returns>Cropping.</returns>
        public static CroppingF ToCropping(this AreaF area)
        {
            // An area with no points means no crop.
            if (area.Points.Length == 0)
            {
                return CroppingF.Zero;
            }

            // The extremes start at the opposite edges so the first point replaces them.
            float left = 1, top = 1, right = 0, bottom = 0;

            foreach (var p in area.Points)
            {
                if (p.X < left)
                {
                    left = p.X;
                }

                if (p.Y < top)
                {
                    top = p.Y;
                }

                if (p.X > right)
                {
                    right = p.X;
                }

                if (p.Y > bottom)
                {
                    bottom = p.Y;
                }
            }

            // The right and bottom edges become distances from the far side. Example: the corners
            // of AreaF.FromCrop(0.1) give left 0.1, top 0.1, right 0.9 and bottom 0.9, hence
            // margins of about 0.1 on every side. A point with X or Y above 1 would make a margin
            // negative, which the CroppingF constructor rejects.
            return new CroppingF(left, top, 1 - right, 1 - bottom);
        }

        /// <summary>
        /// Cropping to Area.
        /// </summary>
        /// <param name="crop">Cropping.</param>
        /// <returns>Area.</returns>
        public static AreaF ToArea(this CroppingF crop)
        {
            // Corners are listed top-left, top-right, bottom-right, bottom-left, the same order
            // AreaF.FullRect uses.
            return new AreaF(new PointF(crop.Left, crop.Top), new PointF(1 - crop.Right, crop.Top), new PointF(1 - crop.Right, 1 - crop.Bottom), new PointF(crop.Left, 1 - crop.Bottom));
        }

        /// <summary>
        /// Converts from <see cref="SizeF"/> to <see cref="Size"/>.
        /// </summary>
        /// <param name="size">Source size.</param>
        /// <returns>resulting size.</returns>
        public static Size ToSize(this SizeF size)
        {
            // The int cast truncates toward zero, so a width of 3.9 becomes 3.
            return new Size((int)size.Width, (int)size.Height);
        }

        /// <summary>
        /// Converts a rectangle to its corner points.
        /// </summary>
        /// <param name="rect">Rectangle.</param>
        /// <returns>Corner points.</returns>
        public static Point[] ToPoints(this Rectangle rect)
        {
            // Uses the same corner order as ToArea, starting at Location and going through Right
            // and Bottom.
            return new[] { rect.Location, new Point(rect.Right, rect.Y), new Point(rect.Right, rect.Bottom), new Point(rect.X, rect.Bottom), };
        }

        /// <summary>
        /// Gets the rectangle bounding the points.
        /// </summary>
        /// <param name="points">Points.</param>
        /// <returns>Bounding rectangle.</returns>
        public static Rectangle ToBoundedRectangle(this Point[] points)
        {
            Argument.IsNotNull(points, "points");
            // Unlike Plate.ToBoundedRectangle, empty input is an error here rather than a default
            // rectangle.
            Argument.IsFalse(points.Length == 0, "points", "Points array is empty.");

            var x = points[0].X;
            var y = points[0].Y;
            var x2 = points[0].X;
            var y2 = points[0].Y;

            for (int i = 1; i < points.Length; i++)
            {
                Point p = points[i];

                if (p.X < x)
                {
                    x = p.X;
                }
                if (p.Y < y)
                {
                    y = p.Y;
                }
                if (p.X > x2)
                {
                    x2 = p.X;
                }
                if (p.Y > y2)
                {
                    y2 = p.Y;
                }
            }

            return Rectangle.FromLTRB(x, y, x2, y2);
        }
    }
}
