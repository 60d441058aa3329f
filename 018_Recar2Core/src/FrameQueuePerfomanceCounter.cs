using System;

namespace Recar2.ProcessUnit
{
    /// <summary>Counts the frames queued and those pushed out of a full queue, in total and over the last whole second.</summary>
    internal sealed class FrameQueuePerfomanceCounter
    {
        private readonly object _sync = new object();
        private DateTime _second;
        private long _secondAdded;
        private long _secondMissing;

        public long Added { get; private set; }

        public long Missing { get; private set; }

        public long LastAdded { get; private set; }

        public long LastMissing { get; private set; }

        public int Fps => (int)LastAdded;

        /// <summary>Counts a frame; <paramref name="frameDropped"/> tells that the queue dropped its oldest frame for it.</summary>
        public void Enqueue(bool frameDropped, DateTime created)
        {
            lock (_sync)
            {
                var second = new DateTime(created.Ticks - created.Ticks % TimeSpan.TicksPerSecond);
                if (second != _second)
                {
                    if (second == _second.AddSeconds(1))
                    {
                        LastAdded = _secondAdded;
                        LastMissing = _secondMissing;
                    }
                    else
                    {
                        LastAdded = LastMissing = 0;
                    }
                    _second = second;
                    _secondAdded = _secondMissing = 0;
                }
                Added++;
                _secondAdded++;
                if (frameDropped)
                {
                    Missing++;
                    _secondMissing++;
                }
            }
        }
    }
}
