using System.Threading;

namespace Gardalor.Util
{
    public static class ThreadUtils
    {
        /// <summary>The stack size of the program's own worker threads.</summary>
        public const int ThreadMaxStackSize = 1024 * 1024;

        /// <summary>Sleeps in short steps, so a long wait stays responsive to thread interruption.</summary>
        /// <summary>A background thread of the given name, not started.</summary>
        public static System.Threading.Thread CreateThread(System.Threading.ThreadStart start, string name)
        {
            return new System.Threading.Thread(start, ThreadMaxStackSize) { Name = name, IsBackground = true };
        }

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
