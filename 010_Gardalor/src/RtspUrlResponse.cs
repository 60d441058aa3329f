/*
 * Wraps a direct stream link, which Json.NET serializes under the key rtspurl.
 */
using System;
using Newtonsoft.Json;

class RtspUrlResponse
{
    /// <summary>
    /// Прямая ссылка на видеопоток.
    /// </summary>
    [JsonProperty(PropertyName = "rtspurl")]
    public String RtspUrl
	{
		get => _rtspUrl;
		set => _rtspUrl = value;
	}

	String _rtspUrl;
}
