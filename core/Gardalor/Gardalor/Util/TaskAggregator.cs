using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gardalor.Util
{
    /// <summary>Starts named tasks and waits for all of them.</summary>
    public class TaskAggregator
    {
        private readonly List<Task> _tasks = new List<Task>();

        public Task StartNew(string name, Action action)
        {
            Task task = Task.Run(action);
            lock (_tasks)
            {
                _tasks.Add(task);
            }
            return task;
        }

        /// <summary>Completes when every task started so far has; faults with the tasks' exceptions.</summary>
        public Task WhenAll()
        {
            lock (_tasks)
            {
                return Task.WhenAll(_tasks.ToArray());
            }
        }

        /// <summary>Forgets the tasks started so far.</summary>
        public void Clear()
        {
            lock (_tasks)
            {
                _tasks.Clear();
            }
        }
    }
}
