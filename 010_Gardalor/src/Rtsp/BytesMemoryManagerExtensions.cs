using System;
using Gardalor;

internal static class BytesMemoryManagerExtensions
{
    /// <summary>A lent buffer holding a copy of the bytes.</summary>
    public static IReferencedBytes CreateReferencedBytesFrom(this IBytesMemoryManager memoryManager, byte[] data)
    {
        IReferencedBytes bytes = memoryManager.CreateReferencedBytes(data.Length);
        Buffer.BlockCopy(data, 0, bytes.Data, 0, data.Length);
        return bytes;
    }
}
