using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.DynamicDataCollecting
{
    /// <summary>
    /// Asks the receiver for every source's data in turn, again and again with a pause between
    /// rounds, on a worker thread until disposed. Each source's latest data is kept and DataUpdated
    /// raised once a round has asked it (also when it gave nothing).
    /// </summary>
    public class DynamicDataAutoCollector<T> : IDynamicDataCollector<T>
    {
        public const int DefaultIntervalMs = 5000;

        private readonly IDynamicDataReceiver<T> _receiver;
        private readonly int _intervalMs;
        private readonly Dictionary<Guid, T> _data = new Dictionary<Guid, T>();
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public DynamicDataAutoCollector(IDynamicDataReceiver<T> receiver, int intervalMs = DefaultIntervalMs)
        {
            _receiver = receiver;
            _intervalMs = intervalMs;
            Task.Run(CollectAsync);
        }

        public event Action<Guid> DataUpdated;

        /// <summary>A copy of each source's latest data; sources that gave none are left out.</summary>
        public Dictionary<Guid, T> CollectedDataMap()
        {
            lock (_data)
            {
                return new Dictionary<Guid, T>(_data);
            }
        }

        public void Dispose()
        {
            _cancellation.Cancel();
        }

        /// <summary>Collects every source's data once now, besides the regular rounds.</summary>
        public Task CollectDataAsync()
        {
            return Task.Run(() => CollectRound(_cancellation.Token));
        }

        private async Task CollectAsync()
        {
            var token = _cancellation.Token;
            while (!token.IsCancellationRequested)
            {
                CollectRound(token);
                try
                {
                    await Task.Delay(_intervalMs, token);
                }
                catch (TaskCanceledException)
                {
                    return;
                }
            }
        }

        private void CollectRound(CancellationToken token)
        {
            foreach (var sourceId in _receiver.Sources.ToList())
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                T data;
                try
                {
                    data = _receiver.ReceiveData(sourceId);
                }
                catch (Exception exception)
                {
                    LoggerFactory.LogException(exception, "Collecting data of " + sourceId);
                    data = default(T);
                }
                lock (_data)
                {
                    if (data == null)
                    {
                        _data.Remove(sourceId);
                    }
                    else
                    {
                        _data[sourceId] = data;
                    }
                }
                DataUpdated?.Invoke(sourceId);
            }
        }
    }
}
