using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// A pool of buffers of blockSize bytes, keeping at most capacity bytes of returned buffers for reuse;
    /// a request larger than a block gets a buffer of its own.
    /// </summary>
    public class BytesMemoryManager : IBytesMemoryManager
    {
        private readonly int _blockSize;
        private readonly int _maxFreeBlocks;
        private readonly Stack<byte[]> _freeBlocks = new Stack<byte[]>();

        public BytesMemoryManager(int capacity, int blockSize)
        {
            _blockSize = blockSize;
            _maxFreeBlocks = blockSize > 0 ? capacity / blockSize : 0;
        }

        public IReferencedBytes CreateReferencedBytes(int length)
        {
            byte[] block = null;
            if (length <= _blockSize)
            {
                lock (_freeBlocks)
                {
                    block = _freeBlocks.Count > 0 ? _freeBlocks.Pop() : null;
                }
            }

            return new ReferencedBytes(block ?? new byte[System.Math.Max(length, _blockSize)], length, Release);
        }

        private void Release(byte[] block)
        {
            if (block.Length != _blockSize)
            {
                return;
            }

            lock (_freeBlocks)
            {
                if (_freeBlocks.Count < _maxFreeBlocks)
                {
                    _freeBlocks.Push(block);
                }
            }
        }
    }
}
