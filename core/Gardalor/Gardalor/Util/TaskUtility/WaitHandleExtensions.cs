using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.Util.TaskUtility
{
    public static class WaitHandleExtensions
    {
        /// <summary>Completes (true) when the handle is set; cancelled when the token is.</summary>
        public static Task<bool> WaitOneAsync(this WaitHandle handle, CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<bool>();
            RegisteredWaitHandle registration = ThreadPool.RegisterWaitForSingleObject(handle,
                (state, timedOut) => completion.TrySetResult(true), null, Timeout.Infinite, true);
            CancellationTokenRegistration cancellation = cancellationToken.Register(() => completion.TrySetCanceled());
            completion.Task.ContinueWith(task =>
            {
                registration.Unregister(null);
                cancellation.Dispose();
            });
            return completion.Task;
        }
    }
}
