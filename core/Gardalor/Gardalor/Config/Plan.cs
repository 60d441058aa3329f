using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>A floor plan; plans form a tree through Parent and Children.</summary>
    public class Plan
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>The id of the plan's image in the config storage.</summary>
        public Guid ImageId { get; set; }

        public Guid Parent { get; set; }

        public List<Guid> Children { get; set; } = new List<Guid>();
    }
}
