/*
 * Gives the user control its parameterless constructor, which builds the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using Common;
using GUISDK;
using Localization.Properties;
using Execute;

namespace Configurator.TabAutomation
{
    public partial class AutomationViewForSecObject : UserControl
    {
        #region
        public AutomationViewForSecObject()
        {
            // Creates the XAML-declared elements, so named controls are null until this runs.
            InitializeComponent();
        }
        #endregion



    }
}
