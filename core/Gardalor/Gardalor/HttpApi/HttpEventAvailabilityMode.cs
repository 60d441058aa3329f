using System;

namespace Gardalor.HttpApi
{
    /// <summary>
    /// Where the HTTP API offers an event type: as it happens, from the event archive, or both.
    /// </summary>
    [Flags]
    public enum HttpEventAvailabilityMode
    {
        Undefined = 0,
        RealTime = 1,
        SpecialArchive = 2,
    }
}
