using System.Collections.Generic;
using System.Threading;

namespace Gardalor
{
    /// <summary>
    /// A bounded queue between a producer and a consumer thread. With waitForQueueWrite a full queue
    /// makes Enqueue wait for room, else the oldest item is dropped; with waitForQueueRead TryDequeue
    /// waits until an item comes or the timeout ends.
    /// </summary>
    public class DataQueue<T>
    {
        private readonly Queue<T> _items = new Queue<T>();
        private readonly int _queueSize;
        private readonly bool _waitForQueueWrite;
        private readonly bool _waitForQueueRead;

        public DataQueue(int queueSize, bool waitForQueueWrite = false, bool waitForQueueRead = false)
        {
            _queueSize = queueSize;
            _waitForQueueWrite = waitForQueueWrite;
            _waitForQueueRead = waitForQueueRead;
        }

        public int Count
        {
            get { lock (_items) { return _items.Count; } }
        }

        public bool IsFilledMoreThanHalf
        {
            get { return Count > _queueSize / 2; }
        }

        public void Enqueue(T item)
        {
            lock (_items)
            {
                while (_items.Count >= _queueSize)
                {
                    if (!_waitForQueueWrite)
                    {
                        _items.Dequeue();
                        break;
                    }
                    Monitor.Wait(_items);
                }
                _items.Enqueue(item);
                Monitor.PulseAll(_items);
            }
        }

        public bool TryDequeue(out T item, int timeoutMs = 0)
        {
            lock (_items)
            {
                if (_items.Count == 0 && _waitForQueueRead && timeoutMs > 0)
                {
                    Monitor.Wait(_items, timeoutMs);
                }
                if (_items.Count == 0)
                {
                    item = default(T);
                    return false;
                }
                item = _items.Dequeue();
                Monitor.PulseAll(_items);
                return true;
            }
        }

        /// <summary>The next item, waiting up to timeoutMs for one to come; default when none.</summary>
        public T Dequeue(int timeoutMs)
        {
            T item;
            lock (_items)
            {
                if (_items.Count == 0 && timeoutMs > 0)
                {
                    Monitor.Wait(_items, timeoutMs);
                }
                TryDequeue(out item);
            }
            return item;
        }

        /// <summary>How many queued items meet the condition.</summary>
        public int PositiveConditionCount(System.Func<T, bool> condition)
        {
            lock (_items)
            {
                return System.Linq.Enumerable.Count(_items, condition);
            }
        }

        public void Clear()
        {
            lock (_items)
            {
                _items.Clear();
                Monitor.PulseAll(_items);
            }
        }
    }
}
