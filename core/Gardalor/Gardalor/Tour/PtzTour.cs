using System;

namespace Gardalor.Tour
{
    /// <summary>A PTZ camera's tour through its presets.</summary>
    [Serializable]
    public class PtzTour
    {
        public string Name { get; set; }
    }
}
