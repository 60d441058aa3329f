using System;
using System.Threading;

namespace Gardalor.Util
{
    /// <summary>Runs a function on its own background thread; an exception that escapes it is logged.</summary>
    public static class ThreadWrapper
    {
        public static ThreadArgs Run(Action<ThreadArgs> work, string name)
        {
            return Run(work, name, ThreadPriority.Normal, 0);
        }

        public static ThreadArgs Run(Action<ThreadArgs> work, string name, ThreadPriority priority, int maxStackSize, object parameter = null)
        {
            var args = new ThreadArgs(parameter);
            var thread = new Thread(() =>
            {
                try
                {
                    work(args);
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogException(ex, "Unhandled exception in thread " + name);
                }
            }, maxStackSize)
            {
                IsBackground = true,
                Name = name,
                Priority = priority
            };
            args.Thread = thread;
            thread.Start();
            return args;
        }
    }
}
