using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Torvinix.Biostar2.Settings.ChannelSettings;

/// <summary>
/// Loads the objects events can be filtered by: devices, doors and their groups. Each list answer
/// is {"&lt;Name&gt;Collection": {"rows": [{"id": ..., "name": ...}, ...]}}.
/// </summary>
public class BiostarDataLoader
{
    private readonly SimpleHttpClient _client;

    public BiostarDataLoader(SimpleHttpClient client)
    {
        _client = client;
    }

    public Task<List<BiostarMonitoringObject>> GetDevices()
    {
        return GetObjects("/api/devices", "DeviceCollection");
    }

    public Task<List<BiostarMonitoringObject>> GetDeviceGroups()
    {
        return GetObjects("/api/device_groups", "DeviceGroupCollection");
    }

    public Task<List<BiostarMonitoringObject>> GetDoors()
    {
        return GetObjects("/api/doors", "DoorCollection");
    }

    public Task<List<BiostarMonitoringObject>> GetDoorGroups()
    {
        return GetObjects("/api/door_groups", "DoorGroupCollection");
    }

    private async Task<List<BiostarMonitoringObject>> GetObjects(string path, string collectionName)
    {
        string json = await _client.ParseHttpResponse(path);
        IEnumerable<JToken> rows = JObject.Parse(json).SelectToken(collectionName + ".rows") ?? new JArray();
        return rows.Select(row => new BiostarMonitoringObject { Id = (string)row["id"], Name = (string)row["name"] }).ToList();
    }
}
