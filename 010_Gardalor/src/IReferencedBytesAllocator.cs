/*
 * Allocates and releases referenced byte buffers, reports their reference count, and flushes.
 */
using Gardalor;

internal interface IReferencedBytesAllocator
{
	IReferencedBytes Allocate(IBytesMemoryManager memoryManager);
	void Release(IReferencedBytes bytes);
	int GetReferenceCount();
	void Flush();
}
