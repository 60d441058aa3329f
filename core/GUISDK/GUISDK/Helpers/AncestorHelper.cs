using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Finds the windows a dialog is opened over.
    /// </summary>
    public static class AncestorHelper
    {
        /// <summary>
        /// The application's active window, else its main window; null outside a WPF application.
        /// </summary>
        public static Window FindActiveWindow()
        {
            Application application = Application.Current;
            if (application == null)
            {
                return null;
            }

            return application.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive) ?? application.MainWindow;
        }

        /// <summary>
        /// The nearest visual ancestor of the given type; null when there is none.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return (T)parent;
        }

        /// <summary>The name most callers use for <see cref="FindVisualParent{T}"/>.</summary>
        public static T FindAncestor<T>(this DependencyObject child) where T : DependencyObject
        {
            return FindVisualParent<T>(child);
        }
    }
}
