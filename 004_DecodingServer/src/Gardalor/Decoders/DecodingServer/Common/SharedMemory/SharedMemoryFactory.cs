namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>The shared memories of the decoding server and its clients (SharedMemoryRing).</summary>
    internal class SharedMemoryFactory : ISharedMemoryFactory
    {
        public SharedMemoryReader CreateReader(string name, SharedMemoryFileMode mode, int memorySize, int chunkSize)
        {
            return new SharedMemoryReader(new SharedMemoryRing(name, mode, memorySize, chunkSize));
        }

        public SharedMemoryWriter CreateWriter(string name, SharedMemoryFileMode mode, int memorySize, int chunkSize)
        {
            return new SharedMemoryWriter(new SharedMemoryRing(name, mode, memorySize, chunkSize));
        }
    }
}
