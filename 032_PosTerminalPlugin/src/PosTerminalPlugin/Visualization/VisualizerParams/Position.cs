using System;
using System.ComponentModel;
using Gardalor.RealTimeFrameProviding;

namespace PosTerminalPlugin.Visualization.VisualizerParams
{
    /// <summary>
    /// Расположение блока
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    enum Position
    {
        /// <summary>
        /// В верхнему левому углу изображения
        /// </summary>
        [Description("Plugins.Integration.PosTerminal.Settings.Position.TopLeft")]
        TopLeft,

        /// <summary>
        /// В правом верхнему углу изображения
        /// </summary>
        [Description("Plugins.Integration.PosTerminal.Settings.Position.TopRight")]
        TopRight,

        /// <summary>
        /// В правом нижнему углу изображения
        /// </summary>
        [Description("Plugins.Integration.PosTerminal.Settings.Position.BottomRight")]
        BottomRight,

        /// <summary>
        /// В левом нижнему углу изображения
        /// </summary>
        [Description("Plugins.Integration.PosTerminal.Settings.Position.BottomLeft")]
        BottomLeft
    }
}
