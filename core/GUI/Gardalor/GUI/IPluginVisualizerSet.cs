using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// What the client's video viewer hands a plug-in's visualiser: where to draw, where to put its
    /// controls, its display options, whether the viewer plays the archive, and its menu.
    /// </summary>
    public interface IPluginVisualizerSet
    {
        PluginVisualizerParams VisualizeParams { get; }

        IDrawingPanel DrawingPanel { get; }

        Panel ControlsContainer { get; }

        bool ArchiveMode { get; }

        void AddPluginMenuAction(MenuAction menuAction);
    }
}
