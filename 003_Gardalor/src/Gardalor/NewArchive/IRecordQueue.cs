/*
 * Queues record items; dequeuing reports success through its return value.
 */
namespace Gardalor.NewArchive
{
    internal interface IRecordQueue
    {
        bool TryDequeue(out RecordItem item);
        void Enqueue(RecordItem item);
    }
}
