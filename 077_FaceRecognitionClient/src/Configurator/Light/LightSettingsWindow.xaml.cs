/*
 * Code-behind for the light settings dialog. It starts the channel video in the size editor, takes
 * its view model from DataContext, and sends button clicks and address edits to that view model.
 * It also lets the dialog close with a true result only when the selected zone is not empty, which
 * is what the light client checks before applying the edited settings.
 */
using System;
using System.Windows;

namespace FaceRecognition.Client.Configurator.Light
{
    /// <summary>
    /// Interaction logic for LightSettingsWindow.xaml
    /// </summary>
    internal partial class LightSettingsWindow : Window
    {
        private readonly Guid _channelId;
        /// <summary>
        /// Set only in the DataContextChanged handler; the click and text handlers below assume it
        /// is already set.
        /// </summary>
        private LightSettingsVm _viewModel;
        public LightSettingsWindow(Guid channelId)
        {
            _channelId = channelId;
            InitializeComponent();
            // SizeEditor is a named XAML element and exists only after InitializeComponent, so
            // playback must start after it.
            SizeEditor.PlayChannel(channelId);
        }
        
        private void ButtonBaseOnClick(object sender, RoutedEventArgs e)
        {
            // An empty zone map blocks confirmation: a message box appears and the dialog stays
            // open.
            if (_viewModel.ZoneEditorVm.SelectedZone.IsMapEmpty())
            {
                GUISDK.Controls.McMessageBox.Show(GUISDK.Helpers.AncestorHelper.FindActiveWindow(),
                    Localization.Strings.Plugins.ShelfFullness.SettingsNotSetError,
                    Localization.Strings.GUI.GUIcommon.InformationTitle);
                return;
            }
            // Setting DialogResult closes the modal window and makes ShowDialog return true.
            DialogResult = true;
        }

        private void LightSettingsWindowOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _viewModel = (LightSettingsVm) DataContext;
        }

        /// <summary>
        /// The async void handler awaits the check on the UI context, then writes the result;
        /// CheckDbConnectionAsync handles its own exceptions.
        /// </summary>
        private async void BtnCheckDbOnClick(object sender, RoutedEventArgs e)
        {
            var result = await _viewModel.CheckDbConnectionAsync();
            _viewModel.CheckDbResult = result;
        }

        /// <summary>
        /// Every keystroke in the address box clears the previous check result.
        /// </summary>
        private void TbIpAddressTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            _viewModel.FirebirdConfigChanged();
        }
    }
}
