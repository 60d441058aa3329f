/*
 * Defines the four routed commands used on the server tree: move up, move down, rename and
 * configure. The static constructor builds each command once, with its localized display text, a
 * name and this type as owner. The read-only static properties hand out those shared instances.
 * The display text is therefore read when the type is first used.
 */
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Strings = Localization.Strings;
namespace Configurator
{
    public class ServerTreeCommands
    {
        private static RoutedUICommand moveUp;
        private static RoutedUICommand moveDown;
        private static RoutedUICommand rename;
        private static RoutedUICommand configure ;

        public static RoutedUICommand MoveUp
        {
            get { return moveUp; }
        }

        public static RoutedUICommand MoveDown
        {
            get { return moveDown; }
        }

        public static RoutedUICommand Rename
        {
            get { return rename; }
        }

        public static RoutedUICommand Configure
        {
            get { return configure; }
        }

        /// <summary>
        /// Runs before the first access to any of the properties, so none of them return null.
        /// </summary>
        static ServerTreeCommands()
        {
            moveUp = new RoutedUICommand(Strings.Configurator.ServersConfigEditor.MoveUp, "MoveUp", typeof(ServerTreeCommands));
            moveDown = new RoutedUICommand(Strings.Configurator.ServersConfigEditor.MoveDown, "MoveDown", typeof(ServerTreeCommands));
            rename = new RoutedUICommand(Strings.Configurator.ServersConfigEditor.Rename, "Rename", typeof(ServerTreeCommands));
            configure = new RoutedUICommand(Strings.Configurator.ServersConfigEditor.Configure, "Configure", typeof(ServerTreeCommands));
        }
    }
}
