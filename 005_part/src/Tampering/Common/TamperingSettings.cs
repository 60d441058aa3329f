using System;

namespace Tampering.Common
{
    /// <summary>
    /// A channel's tampering detector settings as the config stores them (binary-formatted); settings
    /// written by an older version are read through TamperingSettingsCompatibility.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class TamperingSettings
    {
        public TamperingType DetectedTypes = TamperingType.Covered | TamperingType.Defocused | TamperingType.Moved;

        /// <summary>How long the view must stay tampered before the alert, in seconds.</summary>
        public int AlarmDelaySeconds = 10;
    }
}
