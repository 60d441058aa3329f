/*
 * Backs the hard-hat detection settings dialog for one channel. It loads a ChannelSpecificSettings
 * into alert view models, object-size bounds, a detection zone and a tracking flag, and
 * BuildChannelSettings turns the edited state back into a new ChannelSpecificSettings. Every alert
 * placed in Alerts is subscribed to OnAlertPropertyChanged, and adding or deleting an alert also
 * reruns ValidateAlerts, so the validity of Alerts follows each change. Size bounds and the
 * detection zone are edited in child dialogs shown through the injected WindowPresenter. On
 * construction a background server query returns a module state that sets ErrorMessage,
 * ErrorOccurred and GpuErrorOccurred.
 */
using Gardalor;
using Gardalor.Analysis;
using Gardalor.GUI;
using CommonTools.Algorithms.Tracking;
using GUISDK;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using HardHatDetection.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

[ViewAttribute(typeof(HardHatSettingsView))]
internal class HardHatSettingsViewModel : ViewModelWithOkCancelOptions
{
    [InjectableField]
    private readonly WindowPresenter _windowPresenter;
    [InjectableField]
    private readonly IUserInteractiveService _userInteractiveService;
    private readonly WindowPresenterOptions _options;
    private readonly ISettingsHost _settingsHost;
    private readonly Guid _channelId;
    private readonly ICommand _addLineAlertCommand;
    private readonly ICommand _addZoneAlertCommand;
    private readonly ICommand _deleteAlertCommand;
    private readonly ICommand _updateObjectSizesCommand;
    private readonly ICommand _setupDetectionZoneCommand;
    private readonly ObservableCollection<AlertItemViewModel> _alerts;

    public HardHatSettingsViewModel(Guid channelId, ChannelSpecificSettings settings, ISettingsHost settingsHost)
        : base(Localization.Strings.Plugins.HardHatDetection.DetectorTitle, "")
    {
        _settingsHost = settingsHost;
        _options = new WindowPresenterOptions(false, default(WindowBottomButtons), default(WindowPresenterColorScheme), true);

        var alerts = new List<AlertItemViewModel>();
        foreach (AlertInfo alertInfo in settings.AlertInfos)
        {
            var alert = new AlertItemViewModel(alertInfo);
            alert.PropertyChanged += OnAlertPropertyChanged;
            alerts.Add(alert);
        }
        // Settings without alerts get one default alert, so the list starts non-empty and the
        // first alert can be selected below.
        if (!alerts.Any())
        {
            var alert = new AlertItemViewModel();
            alert.PropertyChanged += OnAlertPropertyChanged;
            alerts.Add(alert);
        }
        _alerts = new ObservableCollection<AlertItemViewModel>(alerts);
        // Runs once here because the subscribed handlers only fire on later alert changes.
        ValidateAlerts();

        // Must come after _alerts is assigned: the setter loops over Alerts to push the flag into
        // each alert, and Alerts would still be null before that point.
        UseAdvancedTracking = settings.UseAdvancedTracking;
        _channelId = channelId;
        MinObjectSize = settings.MinObjectSize;
        MaxObjectSize = settings.MaxObjectSize;
        // A missing zone becomes an empty ZoneBase, so DetectionZone is not null when
        // TryProcessOkAsync or SetupDetectionZone use it.
        DetectionZone = settings.Zone == null ? new ZoneBase() : new ZoneBase(settings.Zone.Map);

        // Not awaited, so the constructor goes on while the query runs. Failures are caught and
        // logged inside, and the flags are set whenever the result arrives.
        RefreshModuleStateAsync();

        _addLineAlertCommand = new RelayCommand(AddLineAlert);
        _addZoneAlertCommand = new RelayCommand(AddZoneAlert);
        _deleteAlertCommand = new RelayCommand(DeleteAlert);
        _updateObjectSizesCommand = new RelayCommand(UpdateObjectSizes);
        _setupDetectionZoneCommand = new RelayCommand(SetupDetectionZone);

        SelectedAlert = Alerts.FirstOrDefault();
    }

    public Guid ChannelId
    {
        get { return _channelId; }
    }

    public ICommand AddLineAlertCommand
    {
        get { return _addLineAlertCommand; }
    }

    public ICommand AddZoneAlertCommand
    {
        get { return _addZoneAlertCommand; }
    }

    public ICommand DeleteAlertCommand
    {
        get { return _deleteAlertCommand; }
    }

    public ICommand UpdateObjectSizesCommand
    {
        get { return _updateObjectSizesCommand; }
    }

    public ICommand SetupDetectionZoneCommand
    {
        get { return _setupDetectionZoneCommand; }
    }

    public AlertItemViewModel SelectedAlert
    {
        get { return NotifyPropertyGet(() => SelectedAlert); }
        set { NotifyPropertySet(() => SelectedAlert, value); }
    }

    public string ErrorMessage
    {
        get { return NotifyPropertyGet(() => ErrorMessage); }
        private set { NotifyPropertySet(() => ErrorMessage, value); }
    }

    public bool ErrorOccurred
    {
        get { return NotifyPropertyGet(() => ErrorOccurred); }
        set { NotifyPropertySet(() => ErrorOccurred, value); }
    }

    public bool GpuErrorOccurred
    {
        get { return NotifyPropertyGet(() => GpuErrorOccurred); }
        set { NotifyPropertySet(() => GpuErrorOccurred, value); }
    }

    public ObservableCollection<AlertItemViewModel> Alerts
    {
        get { return _alerts; }
    }

    public bool UseAdvancedTracking
    {
        get { return NotifyPropertyGet(() => UseAdvancedTracking); }
        // Besides storing the value, copies it into every current alert. AddAlert copies it into
        // new alerts, so all alerts share one tracking mode.
        set
        {
            NotifyPropertySet(() => UseAdvancedTracking, value);
            foreach (AlertItemViewModel alert in Alerts)
            {
                alert.UseAdvancedTracking = UseAdvancedTracking;
            }
        }
    }

    public Rect MinObjectSize
    {
        get { return NotifyPropertyGet(() => MinObjectSize); }
        set { NotifyPropertySet(() => MinObjectSize, value); }
    }

    public Rect MaxObjectSize
    {
        get { return NotifyPropertyGet(() => MaxObjectSize); }
        set { NotifyPropertySet(() => MaxObjectSize, value); }
    }

    public ZoneBase DetectionZone { get; set; }

    /// <summary>
    /// Alerts are converted in list order. The current zone object and size rectangles are passed
    /// in as they are.
    /// </summary>
    public ChannelSpecificSettings BuildChannelSettings()
    {
        return new ChannelSpecificSettings(
            Alerts.Select(vm => vm.ToAlertInfo()).ToList(),
            MinObjectSize,
            MaxObjectSize,
            DetectionZone,
            UseAdvancedTracking);
    }

    /// <summary>
    /// OK is accepted only once the detection zone map has content. Otherwise an info message is
    /// shown and false is returned.
    /// </summary>
    protected override async Task<bool> TryProcessOkAsync()
    {
        if (!DetectionZone.IsMapEmpty())
        {
            return true;
        }
        _userInteractiveService.ShowInfo(Localization.Strings.Plugins.ShelfFullness.SettingsNotSetError);
        return false;
    }

    private void OnAlertPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        ValidateAlerts();
    }

    /// <summary>
    /// Alerts is valid only when there is at least one alert and each alert reports all properties
    /// valid. An empty list, which DeleteAlert can leave behind, is marked invalid with the count
    /// hint.
    /// </summary>
    private void ValidateAlerts()
    {
        if (Alerts.Any() && Alerts.All(alert => alert.AreAllPropertiesValid))
        {
            MarkPropertyValid(() => Alerts);
            return;
        }
        MarkPropertyInvalid(() => Alerts, Localization.Strings.Plugins.HardHatDetection.AlertsCountHint);
    }

    private void AddAlert(AlertZoneType zoneType)
    {
        var zone = new AlertZone(zoneType);
        var colors = new List<System.Drawing.Color> { System.Drawing.Color.White };
        // New alerts start with white as their only color and take the dialog's current tracking
        // mode.
        var newAlert = new AlertItemViewModel(new AlertInfo(true, false, false, colors, zone))
        {
            UseAdvancedTracking = UseAdvancedTracking
        };
        // The default name is passed with the names of all existing alerts and a " {0}" format to
        // get the name for the new alert.
        newAlert.Name = UniqueNameGenerator.GenerateUniqueName(newAlert.Name, Alerts.Select(alert => alert.Name), " {0}");
        newAlert.PropertyChanged += OnAlertPropertyChanged;
        Alerts.Add(newAlert);
        // The new alert is last in the list, so selecting the last item selects it.
        SelectedAlert = Alerts.LastOrDefault();
        ValidateAlerts();
    }

    private void AddLineAlert(object parameter)
    {
        AddAlert(AlertZoneType.LineIntersection);
    }

    private void AddZoneAlert(object parameter)
    {
        AddAlert(AlertZoneType.MovingInZone);
    }

    private void DeleteAlert(object parameter)
    {
        if (SelectedAlert == null || !Alerts.Any())
        {
            return;
        }
        int index = Alerts.IndexOf(SelectedAlert);
        // Unsubscribing before removal stops the removed alert from triggering validation later.
        SelectedAlert.PropertyChanged -= OnAlertPropertyChanged;
        Alerts.Remove(SelectedAlert);
        // Keeps the selection at the same position. Example: with three alerts, deleting index 0
        // selects the former second alert, now at 0. Deleting index 2 leaves a count of 2, so the
        // last alert, at index 1, is selected. Deleting the only alert leaves the selection null.
        SelectedAlert = index >= Alerts.Count ? Alerts.LastOrDefault() : Alerts.ElementAtOrDefault(index);
        ValidateAlerts();
    }

    private async Task RefreshModuleStateAsync()
    {
        try
        {
            int? state = await RequestModuleStateAsync();
            // Cleared first so a successful query removes an earlier error. Only states 0, 1 and 2
            // change anything below.
            ErrorOccurred = false;
            if (state.HasValue)
            {
                if (state.Value == 0)
                {
                    ErrorMessage = string.Empty;
                }
                else if (state.Value == 1)
                {
                    ErrorMessage = Localization.Strings.PluginsTables.Main.NeuroLibFull ?? "";
                    ErrorOccurred = true;
                }
                else if (state.Value == 2)
                {
                    GpuErrorOccurred = true;
                }
            }
            else
            {
                // A null state means the query threw or the server result was not an int. The
                // message then names the configured server URL.
                ErrorMessage = string.Concat(Localization.Strings.PluginsTables.Main.ServerConnectionError, " ", _settingsHost.ServerUrl);
                ErrorOccurred = true;
            }
        }
        catch (Exception ex)
        {
            PluginLogger.GetLogger().LogException(ex, "Safety Gear: Failed to check module state.");
        }
    }

    private int? GetModuleState()
    {
        // The "as int?" cast turns any reply that is not a boxed int into null.
        return _settingsHost.GetAdditionalInfoFromServer(null) as int?;
    }

    private async Task<int?> RequestModuleStateAsync()
    {
        try
        {
            // The blocking server call runs as a LongRunning task, so the caller is not held while
            // waiting. Any exception is logged and reported as null.
            var task = new Task<int?>(GetModuleState, TaskCreationOptions.LongRunning);
            task.Start();
            return await task;
        }
        catch (Exception ex)
        {
            PluginLogger.GetLogger()?.LogException(ex, "Safety Gear: Failed to recieve data from server.");
            return null;
        }
    }

    private void UpdateObjectSizes(object parameter)
    {
        // The editor starts from the current minimum and maximum rectangles.
        var editor = new MinMaxSizeEditorVm(ChannelId, MinObjectSize, MaxObjectSize, true, 480, 640, false);
        _windowPresenter.ShowOkCancel(editor, _options);
        // The result is read as soon as ShowOkCancel returns. Cancel leaves both bounds unchanged.
        if (!editor.IsOkPressed)
        {
            return;
        }
        // New Rect values are built from the editor's relative rectangles, and assigning them
        // raises the property notifications.
        MinObjectSize = new Rect(editor.RelativeRectMin.X, editor.RelativeRectMin.Y, editor.RelativeRectMin.Width, editor.RelativeRectMin.Height);
        MaxObjectSize = new Rect(editor.RelativeRectMax.X, editor.RelativeRectMax.Y, editor.RelativeRectMax.Width, editor.RelativeRectMax.Height);
    }

    private void SetupDetectionZone(object parameter)
    {
        // The editor gets a new ZoneBase built from the current map, not DetectionZone itself.
        // DetectionZone is only replaced after OK.
        var zone = new ZoneBase(DetectionZone.Map);
        var zones = new Collection<ZoneBase> { zone };
        var editor = new ZoneEditorVm(ChannelId, zones, 1);
        _windowPresenter.ShowOkCancel(editor, _options);
        if (!editor.IsOkPressed)
        {
            return;
        }
        ObservableCollection<ZoneBase> editedZones = editor.Zones;
        // An empty returned collection keeps the current zone.
        if (editedZones != null && !editedZones.Any())
        {
            return;
        }
        // Only the first edited zone is used, since the editor was given a single zone.
        DetectionZone = new ZoneBase(editedZones[0].Map);
    }
}
