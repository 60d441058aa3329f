using System.Collections.Generic;

namespace Gardalor.Gis
{
    /// <summary>A GIS plan: its nested plans and the objects placed on it.</summary>
    public class GisPlan
    {
        public List<GisPlan> Children { get; set; } = new List<GisPlan>();

        public List<BaseObject> Objects { get; set; } = new List<BaseObject>();
    }
}
