using System.Threading.Tasks;

namespace Gardalor.Util.TaskUtility
{
    public static class TaskCompletionSourceExtensions
    {
        /// <summary>The source's result; a TaskCanceledException when it does not come within the time.</summary>
        public static async Task<T> WaitAsync<T>(this TaskCompletionSource<T> source, int timeoutMs)
        {
            if (await Task.WhenAny(source.Task, Task.Delay(timeoutMs)) != source.Task)
            {
                throw new TaskCanceledException();
            }
            return await source.Task;
        }
    }
}
