using System;
using Recar2;
using Algorithms = Recar2.Algorithms;

namespace Internals
{
    /// <summary>Between the SDK's public enums and the kernel's own: the same values by name.</summary>
    internal static class InternalConversions
    {
        public static ZoneSizeMode FromInternal(this Algorithms.PlateSizeMode value) => Convert<ZoneSizeMode>(value);

        public static Algorithms.PlateSizeMode ToInternal(this ZoneSizeMode value) => Convert<Algorithms.PlateSizeMode>(value);

        public static ZoneSearchMethod FromInternal(this Algorithms.ZoneSearchMethod value) => Convert<ZoneSearchMethod>(value);

        public static Algorithms.ZoneSearchMethod ToInternal(this ZoneSearchMethod value) => Convert<Algorithms.ZoneSearchMethod>(value);

        public static ProcessingStrategy FromInternal(this Algorithms.LocalizationStrategy value) => Convert<ProcessingStrategy>(value);

        public static Algorithms.LocalizationStrategy ToInternal(this ProcessingStrategy value) => Convert<Algorithms.LocalizationStrategy>(value);

        private static T Convert<T>(Enum value) => (T)Enum.Parse(typeof(T), value.ToString());
    }
}
