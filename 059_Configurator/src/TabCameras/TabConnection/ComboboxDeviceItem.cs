using System;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>An entry of the device model or device type lists: its name, its model id and the kind of device it makes of the channel.</summary>
    internal class ComboboxDeviceItem
    {
        public ComboboxDeviceItem(string name, Guid devTypeId, DeviceItemType itemType)
        {
            Name = name;
            DevTypeId = devTypeId;
            ItemType = itemType;
        }

        public string Name { get; }

        public Guid DevTypeId { get; }

        public DeviceItemType ItemType { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
