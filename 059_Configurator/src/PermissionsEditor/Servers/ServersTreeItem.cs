/*
 * Tree node that keeps the SecServer it lists, so the servers builder can allow that server's id
 * when saving. The header item is created with a null server.
 */
using Gardalor.Config;
using Gardalor.GUI;
using System.Windows.Media;

namespace Configurator.PermissionsEditor.Servers
{
    class ServersTreeItem : SimpleTreeItem
    {
        public SecServer Server { get; private set; }

        public ServersTreeItem(SecServer server, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, bool isHeader) : base(isReadOnly, isEnabled, icon, text, parent, isHeader)
        {
            Server = server;
        }

        public ServersTreeItem(SecServer server, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, bool isHeader) : base(isReadOnly, isEnabled, icon, text, isHeader)
        {
            Server = server;
        }
    }
}
