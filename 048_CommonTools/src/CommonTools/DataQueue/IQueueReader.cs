/*
 * Declares separate reading and writing contracts for a queue of T: a reader takes one item or a
 * list, plainly, with a millisecond timeout or with a wait handle, and a writer only enqueues and
 * reports whether it is disposed.
 */
using System.Collections.Generic;
using System.Threading;

namespace CommonTools.DataQueue
{
    public interface IQueueReader<T>
    {
        T Dequeue();
        T Dequeue(int millisecondTimeout);
        T Dequeue(out WaitHandle waitHandle);
        List<T> DequeueAll();
        List<T> DequeueAll(int millisecondTimeout);
        List<T> DequeueAll(out WaitHandle waitHandle);

        void SetNotifyData(SynchronizationContext context, SendOrPostCallback handler, bool onlyWhenEmpty);

        WaitHandle GetWaitHandle();

        bool HasData { get; }

        string GroupName { get; set; }
        bool IsClientServerQueue { get; set; }

        void Dispose();
    }

    public interface IQueueWriter<T>
    {
        void Enqueue(T data);
        bool IsDisposed { get; }
    }
}
