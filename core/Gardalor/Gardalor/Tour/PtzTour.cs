using System;
using System.Collections.Generic;

namespace Gardalor.Tour
{
    /// <summary>A PTZ camera's tour: its presets in order, each held for some seconds.</summary>
    [Serializable]
    public class PtzTour
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public List<int> PresetNumbers { get; set; } = new List<int>();

        public List<int> PresetDurationsInSeconds { get; set; } = new List<int>();
    }
}
