using System;
using JetBrains.Annotations;

namespace Dalledor.Verify
{
    /// <summary>
    /// Checks of method arguments: each throws the matching ArgumentException when the check fails.
    /// </summary>
    public static class Argument
    {
        [ContractAnnotation("value:null => halt")]
        public static void IsNotNull([NoEnumeration] object value, [InvokerParameterName] string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static void IsNeitherNullNorEmpty(string value, [InvokerParameterName] string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            if (value.Length == 0)
                throw new ArgumentException("The string is empty.", name);
        }

        public static void IsTrue(bool condition, [InvokerParameterName] string name, string message = null)
        {
            if (!condition)
                throw new ArgumentException(message ?? "The argument is not valid.", name);
        }

        public static void IsFalse(bool condition, [InvokerParameterName] string name, string message = null)
        {
            IsTrue(!condition, name, message);
        }

        public static void IsInRange(bool condition, [InvokerParameterName] string name, string message = null)
        {
            if (!condition)
                throw new ArgumentOutOfRangeException(name, message ?? "The argument is out of range.");
        }

        /// <summary>Checks that <paramref name="value"/> lies within [min, max].</summary>
        public static void IsInRange<T>(T min, T value, T max, [InvokerParameterName] string name) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0 || value.CompareTo(max) > 0)
                throw new ArgumentOutOfRangeException(name, value, $"The value must be within [{min}, {max}].");
        }

        public static void IsNotNegative(int value, [InvokerParameterName] string name)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(name, value, "The value is negative.");
        }

        public static void IsNotNegative(double value, [InvokerParameterName] string name)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(name, value, "The value is negative.");
        }

        public static void IsPositive(double value, [InvokerParameterName] string name)
        {
            if (!(value > 0))
                throw new ArgumentOutOfRangeException(name, value, "The value must be positive.");
        }
    }
}
