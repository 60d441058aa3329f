/*
 * Top-level REST settings shape; when ChannelSettings is missing from the JSON, the property is
 * left null.
 */
using System;

namespace QueueCounter.Common.Rest.Dto
{
    [Serializable]
    internal class RestPluginSettings
    {
        public QueueCounterRestChannelSettings ChannelSettings { get; set; }
    }
}
