namespace Gardalor
{
    /// <summary>
    /// Lends buffers out of a pool, so frame-sized buffers are reused instead of allocated per frame.
    /// </summary>
    public interface IBytesMemoryManager
    {
        IReferencedBytes CreateReferencedBytes(int length);
    }
}
