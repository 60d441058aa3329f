using System;

namespace Gardalor.Config
{
    /// <summary>One thinning layer: past its depth in days the archive keeps RequiredFps frames a second.</summary>
    [Serializable]
    public class ArchiveThinningLayer
    {
        public bool LayerEnabled { get; set; }

        public double MaxDeepnessInDays { get; set; }

        public double RequiredFps { get; set; }
    }
}
