/*
 * Code-behind for the warnings and errors table; the constructor only builds the control from its
 * XAML.
 */
using System.Timers;
using System.Windows.Controls;
using Gardalor.ClientServer.Config;
using GUISDK.Helpers;
using Localization.Strings;
using ServersConfigurator;

namespace Configurator.TabApplying
{
    public partial class WarningsAndErrorsTable : UserControl
    {
        public WarningsAndErrorsTable()
        {
            InitializeComponent();
        }
    }
}
