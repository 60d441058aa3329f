/*
 * Code-behind for a settings view that gets its synchronization state and serialized settings from
 * an ExternalSystemSyncSettingsVm held as DataContext, and toggles a more-info popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GUISDK.Controls;

namespace Configurator.TabServers.ExternalSystemSync
{
    /// <summary>
    /// Interaction logic for ExternalSystemSyncSettings.xaml
    /// </summary>
    internal partial class ExternalSystemSyncSettings
    {
        public ExternalSystemSyncSettings()
        {
            InitializeComponent();
        }

        public bool IsExternalSystemDataSynchronizationEnabled(
            string externalSystemDataSynchronizationSettingsJsonString)
        {
            // A null or empty settings string gives false; any other string's content is ignored,
            // and the view model's flag decides.
            if (string.IsNullOrEmpty(externalSystemDataSynchronizationSettingsJsonString))
            {
                return false;
            }
            // The direct cast requires DataContext to be an ExternalSystemSyncSettingsVm.
            return ((ExternalSystemSyncSettingsVm)DataContext).IsSynchronizationEnabled;
        }

        public string GetExternalSystemSyncSettings()
        {
            // Using as gives an empty string when DataContext is missing or another type.
            var dataContext = DataContext as ExternalSystemSyncSettingsVm;
            if (dataContext == null)
            {
                return string.Empty;
            }
            return dataContext.GetExternalSystemSyncSettings();
        }

        private void TextBlockMoreInfo_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Each mouse-up flips the popup, so a second click closes it.
            MoreInfoPopup.IsOpen = !MoreInfoPopup.IsOpen;
        }
    }
}
