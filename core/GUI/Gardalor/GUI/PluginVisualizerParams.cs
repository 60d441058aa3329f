using System;

namespace Gardalor.GUI
{
    /// <summary>
    /// A visualiser's own display options for one viewer; the client keeps them while the viewer lives,
    /// so the visualiser finds them again after a restart of its channel.
    /// </summary>
    [Serializable]
    public class PluginVisualizerParams
    {
        public object ParamsRef { get; set; }
    }
}
