using System.Windows;
using System.Windows.Media;

namespace GUISDK.Helpers
{
    public static class VisualChildHelper
    {
        /// <summary>
        /// The first visual descendant of the given type, depth first; null when there is none.
        /// </summary>
        public static T GetChildOfType<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? GetChildOfType<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
