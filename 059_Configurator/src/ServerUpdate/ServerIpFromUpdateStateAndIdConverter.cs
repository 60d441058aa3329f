/*
 * Two-value binding converter that looks up a server's IP in the view model by server ID.
 */
using System;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class ServerIpFromUpdateStateAndIdConverter : MultiValueConverter<ServerUpdateControlViewModel, Guid?, string>
    {
        protected override string Convert(ServerUpdateControlViewModel value1, Guid? value2)
        {
            // Either binding value may be unset while the view loads; empty text is shown instead
            // of calling the view model.
            if (value1 == null)
                return string.Empty;
            if (value2 == null)
                return string.Empty;

            return value1.GetServerIpById(value2.Value);
        }
    }
}
