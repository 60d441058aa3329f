/*
 * The current drag action on an element: none, move, or resizing one edge.
 */
using System.Windows;

namespace Configurator.TabCameras.TabAnalyze.Perspective
{
    internal enum DragMode
    {
        None,
        Move,
        ResizeTop,
        ResizeBottom,
        ResizeLeft,
        ResizeRight,
    }
}
