using System;
using System.Collections.Generic;

namespace Gardalor.DynamicDataCollecting
{
    /// <summary>Fetches the current data of each of its sources (servers, by id); null when a source gave none.</summary>
    public interface IDynamicDataReceiver<T>
    {
        List<Guid> Sources { get; }

        T ReceiveData(Guid sourceId);
    }
}
