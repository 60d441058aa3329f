namespace Gardalor.Decoders.DecodingServer.Common.SharedMemory
{
    /// <summary>Whether a side makes the shared memory (the decoding server) or opens the one made (its clients).</summary>
    public enum SharedMemoryFileMode
    {
        Create,
        OpenExisting
    }
}
