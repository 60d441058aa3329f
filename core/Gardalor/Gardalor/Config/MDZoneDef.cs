using System;
using GUISDK;

namespace Gardalor.Config
{
    /// <summary>A motion detection zone of a channel: its cell map and the smallest object it reports.</summary>
    [Serializable]
    public class MDZoneDef
    {
        public Guid ZoneId { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public byte[,] Map { get; set; }

        /// <summary>The smallest object width reported, in parts of the frame width.</summary>
        public float MinObjWidth { get; set; }

        /// <summary>The smallest object height reported, in parts of the frame height.</summary>
        public float MinObjHeight { get; set; }

        public static MDZoneDef CreateFromZoneBase(ZoneBase zone)
        {
            return new MDZoneDef { ZoneId = zone.Id, Name = zone.Name, Map = (byte[,])zone.Map.Clone() };
        }
    }
}
