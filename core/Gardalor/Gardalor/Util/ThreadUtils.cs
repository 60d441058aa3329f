using System.Threading;

namespace Gardalor.Util
{
    public static class ThreadUtils
    {
        /// <summary>The stack size of the program's own worker threads.</summary>
        public const int ThreadMaxStackSize = 1024 * 1024;

        /// <summary>Sleeps in short steps, so a long wait stays responsive to thread interruption.</summary>
        public static void SleepSmart(int milliseconds)
        {
            int end = System.Environment.TickCount + milliseconds;
            while (unchecked(end - System.Environment.TickCount) > 0)
            {
                Thread.Sleep(System.Math.Min(100, System.Math.Max(1, unchecked(end - System.Environment.TickCount))));
            }
        }
    }
}
