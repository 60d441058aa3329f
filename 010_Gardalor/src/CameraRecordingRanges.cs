/*
 * Describes, for one camera, the time intervals available as timelapses. Json.NET serializes them
 * under the keys cameraid and ranges.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Класс описывает информацию о доступных интервалах таймлапсов камеры.
/// </summary>
class CameraRecordingRanges
{
    /// <summary>
    /// Идентификатор камеры.
    /// </summary>
    [JsonProperty(PropertyName = "cameraid")]
    public Guid ChannelId
    {
        get => _channelId;
        set => _channelId = value;
    }
    /// <summary>
    /// Доступные интервалы таймлапсов.
    /// </summary>
    [JsonProperty(PropertyName = "ranges")]
    public List<TimeRange> Ranges
    {
        // Ranges has no setter and its list is created with the object, so it is never null and
        // callers fill it in place; Json.NET populates this existing list when deserializing.
        get
        {
            return _ranges;
        }
    }

    Guid _channelId;

    /// <summary>
    /// Доступные интервалы таймлапсов.
    /// </summary>
    readonly List<TimeRange> _ranges = new List<TimeRange>();
}
