using System.Windows.Media;

namespace Gardalor.GUI
{
    /// <summary>
    /// The layer over a channel's video where a plug-in's visualiser draws: its size and its visuals.
    /// </summary>
    public interface IDrawingPanel
    {
        double PanelWidth { get; }

        double PanelHeight { get; }

        void AddVisual(Visual visual);
    }
}
