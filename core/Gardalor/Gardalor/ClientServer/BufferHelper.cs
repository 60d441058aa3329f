using System;
using System.Threading;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Fills a queue on a thread of its own for a streamed answer: once started, it calls EnqueueNext
    /// while fewer than keepCount items wait, pausing the milliseconds it returns, until it returns -1
    /// or Terminated is set. The queue holds at most queueSize items and makes the producer wait.
    /// </summary>
    public abstract class BufferHelper<T>
    {
        private readonly int _keepCount;
        private volatile bool _terminated;
        private volatile bool _finished;

        protected readonly DataQueue<T> dataQueue;

        protected BufferHelper(Guid id, int keepCount, int queueSize)
        {
            Id = id;
            _keepCount = keepCount;
            dataQueue = new DataQueue<T>(queueSize, true);
        }

        public Guid Id { get; }

        public bool Terminated
        {
            get { return _terminated; }
            set { _terminated = value; }
        }

        /// <summary>True once EnqueueNext has returned -1 or the helper was terminated.</summary>
        public bool Finished
        {
            get { return _finished; }
        }

        /// <summary>Adds the next items to the queue; returns the pause before the next call, or -1 when there is no more.</summary>
        protected abstract int EnqueueNext();

        public void Start()
        {
            new Thread(Run) { IsBackground = true, Name = GetType().Name }.Start();
        }

        public bool TryDequeue(out T item)
        {
            return dataQueue.TryDequeue(out item);
        }

        private void Run()
        {
            try
            {
                while (!Terminated)
                {
                    if (dataQueue.Count >= _keepCount)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    int pause = EnqueueNext();
                    if (pause < 0)
                    {
                        break;
                    }
                    if (pause > 0)
                    {
                        Thread.Sleep(pause);
                    }
                }
            }
            finally
            {
                _finished = true;
            }
        }
    }
}
