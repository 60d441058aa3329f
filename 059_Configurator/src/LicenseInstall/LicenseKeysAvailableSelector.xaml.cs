/*
 * Code-behind for a user control that does nothing beyond loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;
using Localization;

namespace Configurator.LicenseInstall
{
    public partial class LicenseKeysAvailableSelector : UserControl
    {

        public LicenseKeysAvailableSelector()
        {
            InitializeComponent();
        }
    }
}
