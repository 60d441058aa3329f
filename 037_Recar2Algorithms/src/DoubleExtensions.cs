using System;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Расширения для double.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Проверяет равенство двух double с заданной точностью.
        /// </summary>
        /// <param name="val1">Первое число.</param>
        /// <param name="val2">Второе число.</param>
        /// <param name="epsilon">Точность сравнения.</param>
        /// <returns><c>true</c>, если числа равны с учётом заданной точности, иначе <c>false</c>.</returns>
        public static bool AlmostEqual(this double val1, double val2, double epsilon)
        {
            // The comparison is strict, so a difference exactly equal to epsilon counts as not
            // equal.
            return Math.Abs(val1 - val2) < epsilon;
        }
    }
}
