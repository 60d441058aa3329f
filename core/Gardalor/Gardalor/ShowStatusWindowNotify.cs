using System;

namespace Gardalor
{
    /// <summary>Asks the server's status window to show itself (the client closed); tells whether GPU acceleration is off.</summary>
    [Serializable]
    public class ShowStatusWindowNotify : InterprocessEventBase
    {
        public ShowStatusWindowNotify(bool isHardwareGpuAccelerationDisabled)
        {
            IsHardwareGpuAccelerationDisabled = isHardwareGpuAccelerationDisabled;
        }

        public bool IsHardwareGpuAccelerationDisabled { get; }
    }
}
