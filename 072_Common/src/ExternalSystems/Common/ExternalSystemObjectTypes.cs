/*
 * Flags enum of object kinds. Its values are powers of two, so several kinds combine into one
 * supported-types mask. Each member carries a description key and an icon name.
 */
using System;
using System.ComponentModel;

namespace ExternalSystems.Common
{
    [Serializable]
    [GardalorSerializable]
    [Flags]
    public enum ExternalSystemObjectTypes
    {
        [Description("Plugins.Integration.Common.Settings.ChannelSettings.DevicesTreeSectionName")]
        [IconName(IconName = "Entrance16")]
        Devices = 1,

        [Description("Plugins.Integration.Common.Settings.ChannelSettings.DoorsTreeSectionName")]
        [IconName(IconName = "Hierarchy26Px")]
        Doors = 2
    }
}
