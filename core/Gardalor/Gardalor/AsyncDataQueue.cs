using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Gardalor
{
    /// <summary>
    /// A bounded queue whose reader awaits the next item. With waitForQueueWrite a full queue makes
    /// Enqueue wait for room, else the oldest item is dropped.
    /// </summary>
    public class AsyncDataQueue<T> : System.IDisposable
    {
        private readonly Queue<T> _items = new Queue<T>();
        private readonly SemaphoreSlim _available = new SemaphoreSlim(0);
        private readonly int _queueSize;
        private readonly bool _waitForQueueWrite;

        public AsyncDataQueue(int queueSize, bool waitForQueueWrite, bool waitForQueueRead)
        {
            _queueSize = queueSize;
            _waitForQueueWrite = waitForQueueWrite;
        }

        public bool IsFilledMoreThanHalf
        {
            get { lock (_items) { return _items.Count > _queueSize / 2; } }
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
                        _available.Wait(0);
                        break;
                    }
                    Monitor.Wait(_items);
                }
                _items.Enqueue(item);
            }
            _available.Release();
        }

        public async Task<T> DequeueAsync(CancellationToken cancellationToken)
        {
            while (true)
            {
                await _available.WaitAsync(cancellationToken);
                lock (_items)
                {
                    if (_items.Count > 0)
                    {
                        T item = _items.Dequeue();
                        Monitor.PulseAll(_items);
                        return item;
                    }
                }
            }
        }

        public void Clear()
        {
            lock (_items)
            {
                while (_items.Count > 0)
                {
                    _items.Dequeue();
                    _available.Wait(0);
                }
                Monitor.PulseAll(_items);
            }
        }

        /// <summary>Drops what is queued; a writer waiting for room goes on.</summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
