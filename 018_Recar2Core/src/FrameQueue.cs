/*
 * Ring buffer of frame records shared between threads, with each operation taken under one lock
 * object. Enqueue writes at the write index and, when the buffer is full, first drops the oldest
 * entry by moving the read index. TryDequeue reads at the read index and returns null when the
 * buffer is empty. Resizing lays the live entries out again from slot zero, oldest first.
 */
using System;
using Dalledor;
using NFrameInfo = Recar2.Algorithms.FrameInfo;
using NIFrameMetadata = Recar2.Algorithms.IFrameMetadata;
using NMatrix = Recar2.Algorithms.Primitives.Matrix;

namespace Recar2.Core {
    sealed class FrameQueue {
        private NFrameInfo[] _queue;
        /// <summary>
        /// _begin is the next slot Enqueue writes and _end is the next slot TryDequeue reads; equal
        /// indices mean either empty or full, which _count tells apart.
        /// </summary>
        private int _begin;
        private int _end;
        private int _count;
        private int _capacity;

        public int Count {
            get {
                lock (_sync)
                    return _count;
            }
        }

        public int Capacity {
            get { return _capacity; }
            set
            {
                Verify.Argument.IsNotNegative(value, nameof(value));

                lock (_sync) {
                    if (value != _capacity) {
                        var queue = new NFrameInfo[value];
                        // Rotates the old contents so the read index lands at slot zero: first the
                        // run from _end to the array end, then the run before _end, each clipped
                        // to the new size. Example: capacity 4, _end 2, with 3 items in slots 2, 3
                        // and 0; a new capacity of 6 puts them in slots 0 to 2 in order and sets
                        // _begin to 3.
                        int n = _capacity - _end;

                        if (n > value)
                            n = value;

                        if (n > 0)
                            Array.Copy(_queue, _end, queue, 0, n);

                        if (_end > 0) {
                            int n2 = n;
                            n = _end;

                            if (n > value - n2)
                                n = value - n2;

                            if (n > 0)
                                Array.Copy(_queue, 0, queue, n2, n);
                        }

                        if (_count > value)
                            _count = value;

                        _begin = (value == 0) ? 0 : (_count % value);
                        _end = 0;
                        _queue = queue;
                        _capacity = value;
                    }
                }
            }
        }

        private readonly Object _sync = new Object();

        public FrameQueue(int capacity) {
            Verify.Argument.IsNotNegative(capacity, nameof(capacity));
            _capacity = capacity;
            _queue = new NFrameInfo[capacity];
            Clear();
        }

        public void Clear() {
            lock (_sync) {
                _begin = 0;
                _end = 0;
                _count = 0;
            }
        }

        /// <returns> true if drop oldest frame</returns>
        public bool Enqueue(NMatrix matrix, DateTime created, NIFrameMetadata metadata) {
            bool result = false;

            lock (_sync) {
                if ((_begin == _end) && (_count != 0)) {
                    _end = (_end + 1) % _queue.Length;
                    _count--;

                    result = true;
                }

                // Slot objects are created once and then refilled in place by SetData, so a record
                // returned by TryDequeue is the same instance a later Enqueue into that slot
                // overwrites.
                var fi = _queue[_begin];
                if (fi == null) {
                    fi = new NFrameInfo();
                    _queue[_begin] = fi;
                }

                fi.SetData(matrix, created, metadata);

                _begin = (_begin + 1) % _queue.Length;
                _count++;
            }

            return result;
        }

        public NFrameInfo TryDequeue() {
            lock (_sync) {
                if (_count == 0)
                    return null;

                var fi = _queue[_end];
                _end = (_end + 1) % _queue.Length;
                _count--;
                return fi;
            }
        }
    }
}
