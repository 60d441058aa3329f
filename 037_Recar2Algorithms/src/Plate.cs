/*
 * Holds one recognition result: the plate text, a stencil string, the outline points of the plate
 * and an estimate checked against the range 0 to 1. A result whose text is null, empty or
 * whitespace counts as undefined and reports its number as "-". The shared Undefined instance is
 * built this way. ToBoundedRectangle reduces the outline to its extreme X and Y coordinates for
 * ToString.
 */
using Dalledor;
using Dalledor.Primitives;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Класс хранит в себе результат распознавания.
    /// </summary>
    public class Plate
    {
        /// <summary>
        /// Гос номер определен неверно.
        /// </summary>
        public static readonly Plate Undefined = new Plate(null, null, null, 0);

        private readonly string _number;

        public string Number => IsUndefined ? "-" : _number;

        public string Stencil { get; }

        /// <summary>
        /// Границы номера.
        /// </summary>
        public Point[] Region { get; }

        /// <summary>
        /// Вероятность.
        /// </summary>
        public double Estimate { get; }

        /// <summary>
        /// Возвращает значение, указывающее, является ли номер пустым (определён неверно).
        /// </summary>
        public bool IsUndefined => string.IsNullOrWhiteSpace(_number);

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="number">Номера.</param>
        /// <param name="stencil">Трафарет.</param>
        /// <param name="region">Прямоугольник области номера.</param>
        /// <param name="estimate">Вероятность распознавания.</param>
        public Plate(string number, string stencil, Point[] region, double estimate)
        {
            // Only the estimate is validated; number, stencil and region may be null, as they are
            // in Undefined.
            Argument.IsInRange(0d, estimate, 1d, "estimate");

            _number = number;
            Stencil = stencil;
            Region = region;
            Estimate = estimate;
        }

        public static Rectangle ToBoundedRectangle(Point[] points)
        {
            // A null or empty outline, as in Undefined, yields the default rectangle instead of an
            // exception, so ToString works for every instance.
            if (points == null || points.Length == 0)
            {
                return default(Rectangle);
            }

            // The first point seeds all four extremes, and each later point can only widen them.
            // Example: points (5,2), (1,8), (9,4) give left 1, top 2, right 9 and bottom 8.
            var x = points[0].X;
            var y = points[0].Y;
            var x2 = points[0].X;
            var y2 = points[0].Y;

            for (int i = 1; i < points.Length; i++)
            {
                var p = points[i];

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

        public override string ToString()
        {
            return $"{Number} {Stencil}, {ToBoundedRectangle(Region)}, {Estimate:0.00}";
        }
    }
}
