/*
 * Loads the server tab's icons and loading animation from a XAML resource dictionary in another
 * assembly, addressed by a pack URI. Each method loads the dictionary anew and casts the entry
 * under its key to the expected element type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
namespace Configurator
{
    public class ServersTabResources
    {
        private readonly Uri _source = new Uri("pack://application:,,,/BraroNex;component/ConfigStorage/ServersTabResources.xaml", UriKind.RelativeOrAbsolute);

        public Path ServerIcon()
        {
            // A cast fails with an InvalidCastException if the entry under the key is not a Path.
            return (Path) new ResourceDictionary {Source = _source}["ServerIcon"];
        }

        public Path ServerHasIssueIcon()
        {
            return (Path)new ResourceDictionary { Source = _source }["ServerHasIssueIcon"];
        }

        public Path CrownIcon()
        {
            return (Path)new ResourceDictionary { Source = _source }["CrownIcon"];
        }

        public Viewbox Loading()
        {
            return (Viewbox) new ResourceDictionary {Source = _source}["Loading"];
        }
    }
}
