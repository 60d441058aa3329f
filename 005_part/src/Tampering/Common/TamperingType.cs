using System;

namespace Tampering.Common
{
    /// <summary>
    /// What was done to the camera; the detector's settings keep the kinds it watches for.
    /// </summary>
    [Serializable]
    [Flags]
    public enum TamperingType
    {
        None = 0,
        Covered = 1,
        Defocused = 2,
        Moved = 4,
    }
}
