/*
 * Checkable row for one server, holding the server and its URL in brackets for display. A null
 * server, as in the header row, leaves ServerIp null.
 */
using Gardalor.Config;

namespace Configurator.TabPermissions.Servers
{
    class ServerItemVm : CheckableItemWithHeader
    {
        public SecServer Server { get; }

        public string ServerIp { get; }

        public ServerItemVm(bool isReadOnly, bool isEnabled, string text, SecServer server)
        {
            IsReadOnly = isReadOnly;
            IsEnabled = isEnabled;
            TextDescription = text;
            
            if (server != null)
            {
                ServerIp = "[" + server.GetServerUrl() + "]";
            }
            Server = server;
            IsHeader = false;
        }
    }
}
