/*
 * REST DTO holding the zone list under ChannelSettings; its public setter lets the JSON
 * deserializer fill it.
 */
using System.Collections.Generic;
using QueueCounter.Common;

namespace QueueCounter.Common.Rest.Dto
{
    [System.Serializable]
    internal class QueueCounterRestChannelSettings
    {
        public List<QueueDetectionZone> DetectionZones { get; set; }
    }
}
