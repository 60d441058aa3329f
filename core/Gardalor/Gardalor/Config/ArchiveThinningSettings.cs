using System;

namespace Gardalor.Config
{
    /// <summary>How a channel's archive is thinned: two layers, each keeping fewer frames as the archive ages.</summary>
    [Serializable]
    public class ArchiveThinningSettings
    {
        public ArchiveThinningLayer Layer1 { get; set; } = new ArchiveThinningLayer();

        public ArchiveThinningLayer Layer2 { get; set; } = new ArchiveThinningLayer();
    }
}
