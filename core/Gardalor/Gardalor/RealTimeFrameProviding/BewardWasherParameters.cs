using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A washer that turns the camera to a preset to wash and, when set, to another one after.</summary>
    [Serializable]
    public class BewardWasherParameters : WasherParameters
    {
        public int? AfterWashPresetNumber { get; set; }
    }
}
