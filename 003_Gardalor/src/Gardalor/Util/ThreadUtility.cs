using System.Threading;

namespace Gardalor.Util.ThreadUtility
{
    /// <summary>Settings of the archive's own threads.</summary>
    internal static class ThreadUtility
    {
        /// <summary>The calling thread yields to the server's request threads.</summary>
        public static void EnterBackgroundProcessingMode()
        {
            Thread.CurrentThread.IsBackground = true;
            Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
        }
    }
}
