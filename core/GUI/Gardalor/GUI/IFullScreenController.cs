using System;
using System.Windows;

namespace Gardalor.GUI
{
    /// <summary>
    /// Shows a plug-in's element over the client's screen until the user closes it.
    /// </summary>
    public interface IFullScreenController
    {
        event Action FullScreenClosed;

        void Present(FrameworkElement content, bool showTitle, bool showCloseButton, bool closeOnEscape);

        /// <summary>Takes the element away without telling FullScreenClosed (its view is being torn down).</summary>
        void Hide();
    }
}
