using System;

namespace Gardalor.Config
{
    /// <summary>A map (camera layout) of the config.</summary>
    public class SecMap
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        /// <summary>The grid of cells the map's channels stand in.</summary>
        public GridTypes GridType { get; set; }

        /// <summary>Two maps are the same map when their ids are equal (copies of a config hold other instances).</summary>
        public override bool Equals(object obj)
        {
            return obj is SecMap other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
