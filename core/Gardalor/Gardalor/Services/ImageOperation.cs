namespace Gardalor.Services
{
    /// <summary>
    /// The server's image memory services for analysts.
    /// </summary>
    public class ImageOperation
    {
        /// <summary>
        /// A pool lending buffers of blockSize bytes, keeping up to capacity bytes for reuse.
        /// </summary>
        public IBytesMemoryManager CreateBytesMemoryManager(int capacity, int blockSize)
        {
            return new BytesMemoryManager(capacity, blockSize);
        }
    }
}
