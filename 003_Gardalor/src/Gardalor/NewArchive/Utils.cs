namespace Gardalor.NewArchive
{
    internal static class Utils
    {
        public static long Min(long first, long second) => first < second ? first : second;
    }

    internal static class DoubleUtils
    {
        public static bool IsNaN(double value) => double.IsNaN(value);
    }
}
