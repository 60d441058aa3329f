using System;
using Newtonsoft.Json;

/// <summary>The device info of the third-party HTTP API (getdeviceinfo): the server as a device.</summary>
internal class DeviceInfoResponse
{
    [JsonProperty(PropertyName = "firmwareversion")]
    public string FirmwareVersion { get; set; }

    [JsonProperty(PropertyName = "vendor")]
    public string Vendor { get; set; }

    [JsonProperty(PropertyName = "model")]
    public string Model { get; set; }

    [JsonProperty(PropertyName = "serialnumber")]
    public Guid SerialNumber { get; set; }

    [JsonProperty(PropertyName = "ptz")]
    public string Ptz { get; set; }
}
