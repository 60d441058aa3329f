using JetBrains.Annotations;

namespace Recar2
{
    /// <summary>
    ///     Provides access to preallocated arrays of common use.
    /// </summary>
    /// <typeparam name="T">
    ///     Type of arrays elements.
    /// </typeparam>
    [PublicAPI]
    public class Preallocated<T>
    {
        /// <summary>
        ///     Represents empty array with strongely-typed elements.
        /// </summary>
        /// <remarks>
        ///     Caution! Do not modify this array.
        /// </remarks>
        [NotNull]
        public static readonly T[] EmptyArray = new T[0];
    }
}
