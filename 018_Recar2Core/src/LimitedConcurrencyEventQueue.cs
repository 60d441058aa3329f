using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Dalledor.Diagnostics.Logs;

namespace Recar2.ProcessUnit
{
    /// <summary>
    /// Hands queued events to a handler on worker tasks, at most <c>maxConcurrentTasks</c> at once, the
    /// high-priority ones first; a handler that takes longer than <c>taskMaxWorkingTime</c> seconds is
    /// logged. After Dispose no event is taken or handed on.
    /// </summary>
    internal sealed class LimitedConcurrencyEventQueue<T> : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLog(typeof(LimitedConcurrencyEventQueue<T>));
        private readonly Action<T> _handler;
        private readonly TimeSpan _taskMaxWorkingTime;
        private readonly int _maxConcurrentTasks;
        private readonly Queue<T> _high = new Queue<T>();
        private readonly Queue<T> _low = new Queue<T>();
        private int _running;
        private bool _disposed;

        public LimitedConcurrencyEventQueue(Action<T> handler, int taskMaxWorkingTime, int maxConcurrentTasks)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
            _taskMaxWorkingTime = TimeSpan.FromSeconds(taskMaxWorkingTime);
            _maxConcurrentTasks = Math.Max(1, maxConcurrentTasks);
        }

        public bool TryAddEvent(T args, EventArgPriority priority)
        {
            lock (_high)
            {
                if (_disposed)
                    return false;
                (priority == EventArgPriority.High ? _high : _low).Enqueue(args);
                if (_running >= _maxConcurrentTasks)
                    return true;
                _running++;
            }
            Task.Run(Work);
            return true;
        }

        private void Work()
        {
            while (true)
            {
                T args;
                lock (_high)
                {
                    if (_disposed || (_high.Count == 0 && _low.Count == 0))
                    {
                        _running--;
                        return;
                    }
                    args = _high.Count != 0 ? _high.Dequeue() : _low.Dequeue();
                }
                var watch = Stopwatch.StartNew();
                try
                {
                    _handler(args);
                }
                catch (Exception e)
                {
                    Log.Error("Event handler failed.", e);
                }
                if (watch.Elapsed > _taskMaxWorkingTime)
                    Log.Warn($"Event handler worked {watch.Elapsed.TotalSeconds:0.0} s.");
            }
        }

        public void Dispose()
        {
            lock (_high)
            {
                _disposed = true;
                _high.Clear();
                _low.Clear();
            }
        }
    }
}
