using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// The client's screens a plug-in window opens through the interaction controller.
    /// </summary>
    public static class PluginInteractionControllerExtensions
    {
        /// <summary>
        /// Shows an element full screen over the plug-in window: in the window's container, closed
        /// with Escape.
        /// </summary>
        public static IFullScreenController CreateFullScreenController(this IPluginInteractionController interactionController, ContentControl container)
        {
            return new FullScreenController(container, true);
        }
    }
}
