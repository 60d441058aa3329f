namespace Recar2.Shared
{
    public static class Extensions
    {
        /// <summary>Bytes as megabytes.</summary>
        public static double Mb(this long bytes) => bytes / (1024.0 * 1024.0);
    }
}
