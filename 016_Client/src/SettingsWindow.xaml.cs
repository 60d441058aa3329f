/*
 * Code-behind for a modal dialog that edits mask-detection settings for one channel and shows
 * license status through bindings. The constructor makes the window its own data context and
 * builds the size editor and zone editor view models. It then starts channel playback in the size
 * editor and launches a license check that is not awaited. That check sets ErrorMessage and
 * IsErrorOccured, which raise PropertyChanged. OK closes the dialog only when the selected zone is
 * not empty, and the caller then reads BuildSettings.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Gardalor.Analysis;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using System.Runtime.CompilerServices;
using Localization;
using MaskDetection.Common;

partial class SettingsWindow : INotifyPropertyChanged
{
    private readonly ISettingsHost _host;
    private string _errorMessage;
    private bool _isErrorOccured;
    /// <summary>
    /// Copied from the incoming settings and returned unchanged by BuildSettings, since nothing
    /// here edits it.
    /// </summary>
    private FaceDetectorSenstivity _faceDetectorSensitivity;
    private MinMaxSizeEditorVm _sizeEditorVm;
    private ZoneEditorVm _zoneEditorVm;

    /// <summary>
    /// Gets or sets text displaying to the user if an error occurs
    /// </summary>
    public string ErrorMessage
    {
        get => _errorMessage;
        set {
            _errorMessage = value;
            OnPropertyChanged();
        }
    }

    public bool IsErrorOccured
    {
        get => _isErrorOccured;
        private set
        {
            _isErrorOccured = value;
            OnPropertyChanged();
        }
    }

    public SettingsWindow(Guid channelId, MaskDetectionSettings settings, ISettingsHost host)
    {
        _host = host;
        DataContext = this;
        // Must run before FillSettingsControls and InitSizeEditorVm, which assign DataContext on
        // the SizeEditor and ZoneEditor elements it creates.
        InitializeComponent();
        FillSettingsControls(settings, channelId);
        InitSizeEditorVm(channelId, settings);
        SizeEditor.PlayChannel(channelId);
        // Not awaited, so the constructor returns before the server answers, and results arrive
        // later through property change notifications.
        LoadLicenseInfoAsync();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Both view models are dereferenced here, so the constructor must have completed; the values
    /// are read at call time.
    /// </summary>
    public MaskDetectionSettings BuildSettings()
    {
        return new MaskDetectionSettings(
            _faceDetectorSensitivity,
            _sizeEditorVm.RelativeRectMin,
            _sizeEditorVm.RelativeRectMax,
            _zoneEditorVm.SelectedZone);
    }

    private async Task LoadLicenseInfoAsync()
    {
        try
        {
            var moduleFool = await GetModuleFullActivation();
            // There are three outcomes: true clears the message, false shows the full-activation
            // warning, and null shows the connection error followed by the host's server URL.
            if (moduleFool.HasValue)
            {
                IsErrorOccured = false;
                if (moduleFool.Value)
                {
                    ErrorMessage = String.Empty;
                }
                else
                {
                    ErrorMessage = Strings.PluginsTables.Main.NeuroLibFull ?? "";
                    IsErrorOccured = true;
                }
            }
            else
            {
                IsErrorOccured = true;
                ErrorMessage = Strings.PluginsTables.Main.ServerConnectionError + " " + _host.ServerUrl;

            }
        }
        catch (Exception e)
        {
            // Failures are only logged, because nothing awaits this task to receive the exception.
            Logger.Instance?.LogException(e, "Mask. Failed to check module state.");
        }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private async Task<bool?> GetModuleFullActivation()
    {
        try
        {
            // LongRunning keeps a slow host call off the UI thread, and the as cast turns any
            // result that is not a bool into null.
            return await Task<bool?>.Factory.StartNew(() => _host.GetAdditionalInfoFromServer(null) as bool?, TaskCreationOptions.LongRunning);
        }
        catch (Exception e)
        {
            Logger.Instance?.LogException(e, "Queue Counter. Failed to recieve data from server.");
        }
        // Null tells LoadLicenseInfoAsync that the server could not be reached.
        return null;
    }

    private void FillSettingsControls(MaskDetectionSettings settings, Guid channelId)
    {
        _faceDetectorSensitivity = settings.FaceDetectorSensitivity;
        _sizeEditorVm = new MinMaxSizeEditorVm(channelId, settings.MinObjectSize, settings.MaxObjectSize, true, 400, 470, true);
        SizeEditor.DataContext = _sizeEditorVm;
    }

    private void SizeChanged(object sender, EventArgs e)
    {
    }

    private void InitSizeEditorVm(Guid channelId, MaskDetectionSettings settings)
    {
        // With no saved zone, a default ZoneBase(40, 30) is used, and the editor receives a
        // one-element collection.
        var zone = settings.Zone ?? new ZoneBase(40, 30);
        var zones = new System.Collections.ObjectModel.Collection<ZoneBase> { zone };
        _zoneEditorVm = new ZoneEditorVm(channelId, zones, 1);
        ZoneEditor.DataContext = _zoneEditorVm;
    }

    private void OkButtonClick(object sender, RoutedEventArgs e)
    {
        // An empty zone map blocks closing: a message box appears over the active window and
        // DialogResult stays unset.
        if (_zoneEditorVm.SelectedZone.IsMapEmpty())
        {
            McMessageBox.Show(AncestorHelper.FindActiveWindow(),
            Strings.Plugins.ShelfFullness.SettingsNotSetError,
            Strings.GUI.GUIcommon.InformationTitle,
            McMessageBoxButton.OK);
            return;
        }

        // Setting DialogResult to true closes the modal dialog and returns true from ShowDialog.
        DialogResult = true;
    }
}
