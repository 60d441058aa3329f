using System;
using System.Collections.Generic;

namespace Gardalor.DynamicDataCollecting
{
    /// <summary>Keeps the latest data of each source and tells when a source's data came in.</summary>
    public interface IDynamicDataCollector<T> : IDisposable
    {
        event Action<Guid> DataUpdated;

        Dictionary<Guid, T> CollectedDataMap();

        /// <summary>Collects every source's data once now.</summary>
        System.Threading.Tasks.Task CollectDataAsync();
    }
}
