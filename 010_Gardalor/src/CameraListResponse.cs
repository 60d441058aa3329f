using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>The cameras list of the third-party HTTP API (getcameras).</summary>
internal class CameraListResponse
{
    [JsonProperty(PropertyName = "cameras")]
    public IEnumerable<ChannelStatusDto> Cameras { get; set; }
}
