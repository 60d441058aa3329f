using System;

namespace Gardalor.Config
{
    /// <summary>A map (camera layout) of the config.</summary>
    public class SecMap
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
