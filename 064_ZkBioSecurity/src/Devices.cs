/*
 * Models device records exchanged as JSON through Newtonsoft.Json. DeviceSyncPayload groups
 * devices, doors and readers as AccessRecord lists, and DeviceInfo, DeviceStatus and
 * DoorReaderInfo each extend AccessRecord with properties bound to short JSON keys. In all three
 * subclasses, name and description sit in private fields reached through Get/Set methods and carry
 * no JsonProperty attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class DeviceSyncPayload
{
    /// <summary>
    /// The element type is the base AccessRecord, so code that needs subclass members such as
    /// SerialNumber must check each item's runtime type first.
    /// </summary>
    public List<AccessRecord> Devices { get; set; }

    public List<AccessRecord> Doors { get; set; }

    public List<AccessRecord> Readers { get; set; }
}

class DeviceInfo : AccessRecord
{
    /// <summary>
    /// This field is reached only through GetName and SetName, and stays null until SetName is
    /// called.
    /// </summary>
    private string name;

    private string description;

    public string GetName() => name;

    public void SetName(string value) => name = value;

    /// <summary>
    /// 序列号
    /// </summary>
    [JsonProperty("sn")]
    public string SerialNumber { get; set; }

    public string GetDescription() => description;

    public void SetDescription(string value) => description = value;

    [JsonProperty("type")]
    public string DeviceType { get; set; }

    /// <summary>
    /// 授权状态
    /// </summary>
    [JsonProperty("status")]
    public int Status { get; set; }

    [JsonProperty("module")]
    public string Module { get; set; }
}

/// <summary>
/// Holds live door-controller state as integer flags, each 0 or 1 per the comments below, tied to a
/// device by DeviceId.
/// </summary>
class DeviceStatus : AccessRecord
{
    private string name;

    private string description;

    public string GetName() => name;

    public void SetName(string value) => name = value;

    public string GetDescription() => description;

    public void SetDescription(string value) => description = value;

    /// <summary>
    /// 设备id
    /// </summary>
    [JsonProperty("deviceId")]
    public string DeviceId { get; set; }

    /// <summary>
    /// 连接状态。0-断开  1-连接
    /// </summary>
    [JsonProperty("connect")]
    public int Connect { get; set; }

    /// <summary>
    /// 门磁状态。0-闭合  1-断开
    /// </summary>
    [JsonProperty("sensor")]
    public int Sensor { get; set; }

    /// <summary>
    /// 报警状态。0-无报警  1-报警
    /// </summary>
    [JsonProperty("alarm")]
    public int Alarm { get; set; }

    /// <summary>
    /// 继电器状态。0-关门  1-开门
    /// </summary>
    [JsonProperty("relay")]
    public int Relay { get; set; }
}

/// <summary>
/// Describes one reader, linking it to a door through DoorId and numbering it by ReaderNo, with
/// ReaderState taking 0, 1 or 2.
/// </summary>
class DoorReaderInfo : AccessRecord
{
    private string name;

    private string description;

    public string GetName() => name;

    public void SetName(string value) => name = value;

    public string GetDescription() => description;

    public void SetDescription(string value) => description = value;

    /// <summary>
    /// 门id
    /// </summary>
    [JsonProperty("doorId")]
    public string DoorId { get; set; }

    /// <summary>
    /// 读卡器编号
    /// </summary>
    [JsonProperty("readerNo")]
    public int ReaderNo { get; set; }

    /// <summary>
    /// 读卡器状态。0-正常  1-篡改  2-设备维护
    /// </summary>
    [JsonProperty("readerState")]
    public int ReaderState { get; set; }
}
