/*
 * Code-behind for the complete settings dialog. It picks up the view model whenever the
 * DataContext changes. Before closing with a true DialogResult, it checks that the zone is not
 * empty and that the database id is valid. The database check and address edits are passed on to
 * that view model. The constructor starts channel playback in the size editor once the XAML is
 * loaded.
 */
using FaceRecognition.Validators;
using GUISDK.Helpers;
using Localization.Strings;
using System;
using System.Windows;
using GUISDK.Controls;

namespace FaceRecognition.Client.Configurator.Complete
{
  /// <summary>
  /// Interaction logic for CompleteSettingsWindow.xaml
  /// </summary>
  partial class CompleteSettingsWindow
  {
    private readonly Guid _channelId;
    private readonly CompleteFaceRecognitionSettingsValidator _faceRecognitionSettingsValidator;
    /// <summary>
    /// Set only by the DataContext change handler; the click handlers rely on it having been set.
    /// </summary>
    private CompleteSettingsVm _viewModel;

    public CompleteSettingsWindow(Guid channelId)
    {
      _channelId = channelId;
      _faceRecognitionSettingsValidator = new CompleteFaceRecognitionSettingsValidator();
      InitializeComponent();

      // Must follow InitializeComponent, which creates the SizeEditor control.
      SizeEditor.PlayChannel(channelId);
    }

    private void ButtonBaseOnClick(object sender, RoutedEventArgs e)
    {
      // An empty zone map blocks saving with an informational message, and the dialog stays open.
      if (_viewModel.ZoneEditorVm.SelectedZone.IsMapEmpty())
      {
        McMessageBox.Show(AncestorHelper.FindActiveWindow(), Strings.Plugins.ShelfFullness.SettingsNotSetError, Strings.GUI.GUIcommon.InformationTitle);
        return;
      }

      // The id is checked only when its field is visible, that is, when the stored settings
      // already had one.
      if (_viewModel.IsDbIdVisible && !_faceRecognitionSettingsValidator.ValidateDbId(_viewModel.DbId))
      {
        McMessageBox.Show(AncestorHelper.FindActiveWindow(), Strings.FaceRecognitionPlugin.SettingsWindow.DbIdInvalidMessage, Strings.GUI.GUIcommon.InvalidValue, McMessageBoxButton.Close, MessageBoxType.Warning);
        return;
      }

      DialogResult = true;
    }

    private void CompleteSettingsWindowOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      _viewModel = (CompleteSettingsVm) DataContext;
    }

    private async void BtnCheckDbOnClick(object sender, RoutedEventArgs e)
    {
      // The returned string replaces the shown check result. After a failed check that string is
      // empty.
      var result = await _viewModel.CheckDbConnectionAsync();
      _viewModel.CheckDbResult = result;
    }

    private void TbIpAddressTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
    {
      _viewModel.FirebirdConfigChanged();
    }
  }
}
