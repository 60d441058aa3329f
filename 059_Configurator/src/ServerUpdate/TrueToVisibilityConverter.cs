/*
 * Converts true to Visible and false to Hidden.
 */
using System.Windows;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class TrueToVisibilityConverter : ValueConverter<bool, Visibility>
    {
        protected override Visibility Convert(bool value)
        {
            // Hidden keeps the element's layout space, unlike Collapsed.
            return value ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
