using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>A sequence of maps (camera layouts) the client switches through.</summary>
    public class SecMapsSwitcher
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        /// <summary>Seconds between two maps.</summary>
        public int Interval { get; set; }

        public List<Guid> SecMapIds { get; set; } = new List<Guid>();

        /// <summary>The maps in the order they are shown.</summary>
        public List<SecMap> Maps { get; set; } = new List<SecMap>();
    }
}
