using System;
using System.Collections.Generic;

namespace Recar2.Internals
{
    /// <summary>Lets at most <c>count</c> images be processed within any <c>interval</c>; a count of 0 or less lets all through.</summary>
    internal sealed class ImageProcessLimiter
    {
        private readonly TimeSpan _interval;
        private readonly int _count;
        private readonly Queue<DateTime> _processed = new Queue<DateTime>();

        public ImageProcessLimiter(TimeSpan interval, int count)
        {
            _interval = interval;
            _count = count;
        }

        /// <summary>Counts an image processed at <paramref name="now"/>, or answers false when the limit is reached.</summary>
        public bool CanProcessed(DateTime now)
        {
            if (_count <= 0)
                return true;
            lock (_processed)
            {
                while (_processed.Count != 0 && now - _processed.Peek() >= _interval)
                    _processed.Dequeue();
                if (_processed.Count >= _count)
                    return false;
                _processed.Enqueue(now);
                return true;
            }
        }
    }
}
