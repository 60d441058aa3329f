using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Gardalor.Util
{
    /// <summary>
    /// Runs actions on a fixed set of background threads in the order given; when the queue is full the
    /// oldest waiting action is dropped. An action's exception is logged.
    /// </summary>
    public class AsyncExecutor
    {
        private readonly string _name;
        private readonly int _maxQueueLength;
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public AsyncExecutor(string name, int threadsCount, int maxQueueLength)
        {
            _name = name;
            _maxQueueLength = maxQueueLength;
            for (int i = 0; i < threadsCount; i++)
            {
                new Thread(Work) { IsBackground = true, Name = name + " " + i }.Start();
            }
        }

        public void ExecuteAsync(Action action)
        {
            Action dropped;
            while (_queue.Count >= _maxQueueLength && _queue.TryTake(out dropped))
            {
                ErrorLogger.LogError(_name + ": queue is full, an action is dropped");
            }
            _queue.Add(action);
        }

        private void Work()
        {
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogException(ex, _name + ": action failed");
                }
            }
        }
    }
}
