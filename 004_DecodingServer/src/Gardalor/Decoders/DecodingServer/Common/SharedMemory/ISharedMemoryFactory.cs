namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>
    /// Makes the two ends of a named shared memory that passes blocks of bytes one way: memorySize bytes
    /// at most per block, chunkSize blocks waiting at most.
    /// </summary>
    internal interface ISharedMemoryFactory
    {
        SharedMemoryReader CreateReader(string name, SharedMemoryFileMode mode, int memorySize, int chunkSize);

        SharedMemoryWriter CreateWriter(string name, SharedMemoryFileMode mode, int memorySize, int chunkSize);
    }
}
