using System;
using System.Threading.Tasks;

namespace Gardalor.Util.TaskUtility
{
    public static class TaskLauncher
    {
        /// <summary>Runs the asynchronous function on the thread pool and waits for its result.</summary>
        public static T RunTaskSynchronously<T>(Func<Task<T>> function)
        {
            return Task.Run(function).GetAwaiter().GetResult();
        }

        /// <summary>Runs a long computation on its own thread.</summary>
        public static Task<T> RunLongRunningTaskAsync<T>(Func<T> function)
        {
            return Task.Factory.StartNew(function, TaskCreationOptions.LongRunning);
        }

        /// <summary>Runs a long action on its own thread; an exception is logged with the message and not passed on.</summary>
        public static Task RunLongRunningTaskAsync(Action action, string errorMessage)
        {
            return Task.Factory.StartNew(action, TaskCreationOptions.LongRunning)
                .ContinueWith(task => ErrorLogger.LogException(task.Exception, errorMessage), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>Runs a long action on its own thread.</summary>
        public static Task RunLongRunningTaskAsync(Action action)
        {
            return Task.Factory.StartNew(action, TaskCreationOptions.LongRunning);
        }

        /// <summary>Starts the asynchronous function without waiting; an exception is logged.</summary>
        public static void LaunchTask(Func<Task> function)
        {
            LaunchTask(function, "Exception during task execution");
        }

        /// <summary>Starts the asynchronous function without waiting; an exception is logged with the message.</summary>
        public static void LaunchTask(Func<Task> function, string errorMessage)
        {
            Task.Run(function).ContinueWith(task => ErrorLogger.LogException(task.Exception, errorMessage),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
