/*
 * Shows an error indicator only when the update error is something other than None; None collapses
 * the indicator, so it takes no layout space.
 */
using Gardalor.ServerUpdate;
using GUISDK;
using System.Windows;

namespace Configurator.ServerUpdate
{
    public class ServerUpdateErrorCodeToVisibilityConverter :
        ValueConverter<ServerUpdateErrors, Visibility>
    {
        protected override Visibility Convert(ServerUpdateErrors error)
        {
            if (error != ServerUpdateErrors.None)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
    }
}
