using System;

namespace CommonTools
{
    public static class MathComparableUtils<T> where T : IComparable<T>
    {
        /// <summary>
        /// The value limited to [min; max].
        /// </summary>
        public static T Clamp(T value, T min, T max)
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }

            if (value.CompareTo(max) > 0)
            {
                return max;
            }

            return value;
        }
    }
}
