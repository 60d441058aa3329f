using System;

namespace Gardalor.Persistence
{
    /// <summary>Where a device keeps its own archive.</summary>
    [Flags]
    public enum DeviceStorageType
    {
        Integrated = 0,
        SD = 1,
        LOCAL = 2,
        DVR = 4
    }
}
