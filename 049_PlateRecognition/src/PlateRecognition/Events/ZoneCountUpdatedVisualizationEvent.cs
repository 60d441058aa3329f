/*
 * Carries a list of pairs, each a zone Guid and a long value, for visualization. The list given to
 * the constructor is kept as is and exposed through the getter-only ZoneData property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PlateRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    [Guid("80F36AAD-B4C1-49B5-8069-7084F1AB027B")]
    public class ZoneCountUpdatedVisualizationEvent : RawEvent
    {
        private List<Tuple<Guid, long>> _zoneData;

        public ZoneCountUpdatedVisualizationEvent(List<Tuple<Guid, long>> zoneData)
        {
            _zoneData = zoneData;
        }

        public List<Tuple<Guid, long>> ZoneData
        {
            get => _zoneData;
        }
    }
}
