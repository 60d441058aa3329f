using System.Collections.Generic;

/// <summary> Represents the devices and rooms collected from the location tree.</summary>
internal class DevicesAndRooms
{
	/// <summary> The devices.</summary>
	public List<DeviceNode> Devices { get; set; }

	/// <summary> The rooms.</summary>
	public List<INamedItem> Rooms { get; set; }
}
