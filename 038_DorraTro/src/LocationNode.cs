/*
 * Models a node of a location tree read from JSON, which is either a device or a room, and exposes
 * it to the object tree and to monitoring. Each JSON field maps onto a plain property. ZoneId
 * picks the parent that both interfaces report: the access zone for a device, or the parent id for
 * a room. Only device nodes can become monitoring objects, keyed by their device id.
 */
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class LocationNode : IMonitorableObject, IExternalObject
{
    public const string DeviceType = "device";
    public const string RoomType = "room";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _name;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _parentId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _nodeType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<LocationNode> _children;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _roomId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _deviceId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _accessZoneId;

    [JsonProperty("id")]
    public string Id
    {
        get => _id;
        set => _id = value;
    }

    [JsonProperty("name")]
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    [JsonProperty("parent_id")]
    public string ParentId
    {
        get => _parentId;
        set => _parentId = value;
    }

    [JsonProperty("node_type")]
    public string NodeType
    {
        get => _nodeType;
        set => _nodeType = value;
    }

    [JsonProperty("children")]
    public List<LocationNode> Children
    {
        get => _children;
        set => _children = value;
    }

    [JsonProperty("room_id")]
    public string RoomId
    {
        get => _roomId;
        set => _roomId = value;
    }

    [JsonProperty("device_id")]
    public string DeviceId
    {
        get => _deviceId;
        set => _deviceId = value;
    }

    /// <summary>
    /// The JSON key ends in 1, so changing it here changes which field is read.
    /// </summary>
    [JsonProperty("access_zone_id1")]
    public string AccessZoneId
    {
        get => _accessZoneId;
        set => _accessZoneId = value;
    }

    public string ZoneId
    {
        get
        {
            // Comparison is ordinal and case-sensitive, and any other node type, including null,
            // throws. Reading ZoneId or either interface ParentId on such a node therefore fails.
            // Example: a room with parent_id r1 yields r1, and a device with access_zone_id1 z2
            // yields z2.
            if(NodeType == DeviceType)
                return AccessZoneId;
            else if(NodeType == RoomType)
                return ParentId;
            else
                throw new InvalidOperationException("Unsupported node type");
        }
    }

    /// <summary>
    /// In the object tree a node hangs under its zone: a device under its access zone, a room under
    /// its parent.
    /// </summary>
    string IExternalObject.ParentId => ZoneId;

    /// <summary>
    /// Returns the same value as the object-tree parent, so both views place the node under the
    /// same zone.
    /// </summary>
    string IMonitorableObject.ParentId => ZoneId;

    public MonitoringObject ToMonitoringObject()
    {
        // Rooms and unknown types throw here. The monitoring key is DeviceId, not Id.
        if(NodeType != DeviceType)
            throw new InvalidOperationException("Unsupported monitoring object type");
        return new MonitoringObject {
            Key = DeviceId,
            Name = Name
        };
    }
}
