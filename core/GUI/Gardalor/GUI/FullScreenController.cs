using System;
using System.Windows;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// Shows an element over a screen: the element is put into the screen's container and taken out
    /// again when closed.
    /// </summary>
    public class FullScreenController : IFullScreenController
    {
        private readonly ContentControl _container;
        private readonly bool _closeOnEscape;

        public FullScreenController(ContentControl container, bool closeOnEscape)
        {
            _container = container;
            _closeOnEscape = closeOnEscape;
        }

        public event Action FullScreenClosed;

        public void Present(FrameworkElement content, bool showTitle, bool showCloseButton, bool closeOnEscape)
        {
            _container.Content = content;
            _container.Visibility = Visibility.Visible;
            if (closeOnEscape || _closeOnEscape)
            {
                content.KeyDown += (sender, args) =>
                {
                    if (args.Key == System.Windows.Input.Key.Escape)
                    {
                        Close();
                    }
                };
            }
        }

        /// <summary>Takes the content away without telling FullScreenClosed (the view is being torn down).</summary>
        public void Hide()
        {
            _container.Content = null;
            _container.Visibility = Visibility.Collapsed;
        }

        public void Close()
        {
            _container.Content = null;
            _container.Visibility = Visibility.Collapsed;
            FullScreenClosed?.Invoke();
        }
    }
}
