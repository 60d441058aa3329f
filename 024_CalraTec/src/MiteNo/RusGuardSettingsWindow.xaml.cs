using System.Windows;
using Gardalor;
using GUISDK.Helpers;

namespace MiteNo
{
    /// <summary>
    /// The event processor's settings dialog: the server's address and sign-in with the connection
    /// test, and the channel's filters, filled from the server once the test connects.
    /// </summary>
    public partial class RusGuardSettingsWindow : Window
    {
        private readonly RusGuardSettingsViewModel _viewModel;

        internal RusGuardSettingsWindow(RusGuardSettingsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
            GeneralSettingsHost.Content = new RusGuardSyncSettingsControl(null) { DataContext = viewModel.GeneralSettings };
        }

        /// <summary>Shows the dialog; the settings it returns are the ones given unless it is confirmed.</summary>
        internal static PluginSettings ShowSettings(PluginSettings settings)
        {
            using (var viewModel = new RusGuardSettingsViewModel(settings))
            {
                var window = new RusGuardSettingsWindow(viewModel) { Owner = AncestorHelper.FindActiveWindow() };
                return window.ShowDialog() == true ? viewModel.GetSettings() : settings;
            }
        }

        private async void OnTestConnectionClick(object sender, RoutedEventArgs e)
        {
            await _viewModel.TestConnectionAsync();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
