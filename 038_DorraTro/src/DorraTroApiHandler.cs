using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystems.Common;

/// <summary> Represents the DorraTro API provider. Contains all actions necessary to work  with DorraTro API.</summary>
public class DorraTroApiHandler
{
	/// <summary> Represents the DorraTro resource client.</summary>
	private readonly DorraTroResourceClient _resourceClient;

	/// <summary> Initializes a new instance of the <see cref="DorraTroApiHandler"/> class.</summary>
	/// <param name="transport"> The transport to the DorraTro server.</param>
	public DorraTroApiHandler(HttpTransport transport)
	{
		_resourceClient = new DorraTroResourceClient(transport);
	}

	/// <summary> Returns the rooms with their devices from DorraTro server.</summary>
	/// <returns> The devices and rooms.</returns>
	public async Task<ExternalObjectsIndex> GetRoomsWithDevicesAsync(CancellationToken cancellationToken)
	{
		var rooms = await _resourceClient.GetResourceAsync<List<LocationNode>>("api/rooms/withDevices", cancellationToken);
		var tree = ConvertToTree(rooms);

		var deviceList = new ExternalObjectsIndex()
		{
			MonitorableObjectsByType = new Dictionary<ExternalSystemObjectTypes, List<IMonitorableObject>>()
			{
				{ ExternalSystemObjectTypes.Devices, tree.Devices }
			},
			ExternalObjectsByType = new Dictionary<ExternalSystemObjectTypes, List<IExternalObject>>()
			{
				{ ExternalSystemObjectTypes.Devices, tree.Rooms }
			}
		};

		return deviceList;
	}

	private DevicesAndRooms ConvertToTree(List<LocationNode> rooms)
	{
		var devices = new List<IMonitorableObject>();
		var roomsList = new List<IExternalObject>();

		var tree = new DevicesAndRooms
		{
			Devices = devices,
			Rooms = roomsList
		};
		// The walk is breadth-first, so the lists keep level order: all top-level nodes come
		// first, then their children.
		var queue = new Queue<LocationNode>();
		foreach (var room in rooms)
		{
			queue.Enqueue(room);
		}

		while (queue.Count != 0)
		{
			var current = queue.Dequeue();
			// Node types are matched exactly and case-sensitively; a node of any other type is
			// skipped but its children are still walked.
			if (current.NodeType == LocationNode.DeviceType)
				devices.Add(current);

			if (current.NodeType == LocationNode.RoomType)
				roomsList.Add(current);
			// A leaf node may come with null Children, and skipping here avoids a
			// NullReferenceException.
			if (current.Children == null)
				continue;
			foreach (var child in current.Children)
				queue.Enqueue(child);
		}

		return tree;
	}

}
