using System;

namespace Gardalor.Analysis.SoundAnalysis
{
    /// <summary>The loud sound detector's settings of a channel.</summary>
    [Serializable]
    public class SoundDetectorParameters
    {
    }
}
