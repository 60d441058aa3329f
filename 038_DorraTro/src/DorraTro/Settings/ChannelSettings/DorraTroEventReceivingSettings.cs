using System;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using Gardalor;

namespace DorraTro.Settings.ChannelSettings
{
    [Serializable]
    [GardalorSerializable]
    public class DorraTroEventReceivingSettings : EventReceivingSettings
    {
        /// <summary>
        /// The constructor is private so instances are created only through CreateEmpty, which
        /// always uses the Devices object type.
        /// </summary>
        private DorraTroEventReceivingSettings()
            : base(ExternalSystemObjectTypes.Devices)
        {
        }

        /// <summary>
        /// This returns a new instance on every call, so callers never share one.
        /// </summary>
        public static DorraTroEventReceivingSettings CreateEmpty()
        {
            return new DorraTroEventReceivingSettings();
        }
    }
}
