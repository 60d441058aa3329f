using System.Collections.Generic;

/// <summary> Represents the devices and rooms collected from the location tree.</summary>
internal class DevicesAndRooms
{
	/// <summary> The devices.</summary>
	public List<IMonitorableObject> Devices { get; set; }

	/// <summary> The rooms.</summary>
	public List<IExternalObject> Rooms { get; set; }
}
