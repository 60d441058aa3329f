using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The settings of a camera's washer.</summary>
    [Serializable]
    public class WasherParameters
    {
    }
}
