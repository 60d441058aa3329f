/*
 * Edits the activity-monitoring settings of one analyst: each zone's name, map and idle time, with
 * the idle time split into hours, minutes and seconds. All state lives in one settings object,
 * built from the given settings or from defaults. ZoneEditorVm shows the zones, and its Add and
 * Remove events are copied into that object through AddNewZone and DeleteZone. SelectedIndex picks
 * the zone that the time properties read and write; changing minutes or hours recomputes the
 * lowest allowed seconds and may raise the seconds to it. UpdateSettings copies names and maps
 * back from the editor and returns the settings, and OK is refused while every editor zone has an
 * empty map.
 */
namespace ActivityMonitoring.Client.GUI
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.Linq;
  using System.Threading.Tasks;
  using ActivityMonitoring.Common;
  using GUISDK;
  using GUISDK.GuiEngine;
  using Gardalor;
  using Gardalor.Global;

  /// <summary>
  /// The analyst settings view model.
  /// </summary>
  [ViewAttribute(typeof(AnalystSettingsView))]
  public class AnalystSettingsViewModel : ViewModelWithOkCancelOptions
  {
    /// <summary>
    /// These bounds reach the view through the Max/Min properties below. DefaultInactiveTimeSeconds
    /// is also the seconds shown when nothing is selected, the lowest allowed seconds while hours
    /// and minutes are both zero, and a new zone's idle time when no zone is selected.
    /// </summary>
    private const int MaxSeconds = 59;
    private const int MinMinutes = 0;
    private const int MaxMinutes = 59;
    private const int MinHours = 0;
    private const int MaxHours = 7;
    private const int DefaultInactiveTimeSeconds = 10;
    [InjectableField]
    private readonly IUserInteractiveService _userInteractiveService;

    /// <summary>
    /// The settings being edited: a new object built from the constructor argument, or defaults
    /// when that argument is null. Every edit below changes this object, and UpdateSettings returns
    /// it.
    /// </summary>
    private readonly ActivityMonitoringSettings _analystSettings;
    /// <summary>
    /// Index into MonitoringZones of the zone whose idle time is edited; -1 means no selection, and
    /// then the getters return fixed values. It starts at 0.
    /// </summary>
    private int _selectedIndex;

    /// <summary>
    /// Settings VM
    /// </summary>
    /// <param name="pluginSettings">Plugin settings</param>
    /// <param name="id">Id</param>
    public AnalystSettingsViewModel(ActivityMonitoringSettings pluginSettings, Guid id) : base(Localization.Strings.Plugins.ActivityMonitoring.PluginName, "")
    {
      // если зон не создано
      _analystSettings = pluginSettings == null ?
        ActivityMonitoringSettings.DefaultSettings() :
        new ActivityMonitoringSettings(pluginSettings);

      var editorZones = new Collection<ZoneBase>();
      foreach (var zone in _analystSettings.MonitoringZones)
        editorZones.Add(zone);

      ZoneEditorVm = new ZoneEditorVm(id, editorZones, 6);
      // The handler is subscribed only after the editor is built, so from then on each zone added
      // or removed in the editor is copied into MonitoringZones.
      ZoneEditorVm.Zones.CollectionChanged += Zones_CollectionChanged;
    }

    /// <summary>
    /// Выбранный индекс в списке зон
    /// </summary>
    public int SelectedIndex
    {
      get { return _selectedIndex; }
      set
      {
        if (_selectedIndex != value)
        {
          _selectedIndex = value;

          // The lowest allowed seconds depend on the newly selected zone's time, so they are
          // recomputed before the time properties are announced.
          SetMinSeconds();

          OnPropertyChanged("SelectedIndex");
          OnPropertyChanged("ZonesList");
          OnPropertyChanged("InactiveHours");
          OnPropertyChanged("InactiveMinutes");
          OnPropertyChanged("InactiveSeconds");
        }
      }
    }

    public ZoneEditorVm ZoneEditorVm { get; }

    /// <summary>
    /// Список зон
    /// </summary>
    public ObservableCollection<ZoneBase> ZonesList
    {
      get
      {
        // Each get builds a new collection from the settings' zones, so callers receive a
        // snapshot; adding to it or removing from it does not change MonitoringZones.
        var zones = new ObservableCollection<ZoneBase>();
        foreach (var zone in _analystSettings.MonitoringZones)
          zones.Add(zone);

        return zones;
      }
      set
      {
        // Zones are matched by Id. The name is always copied and the map only when it is not null;
        // incoming zones with no match are ignored, and the inner break stops at the first match.
        foreach (var changedZone in value)
          foreach (var zone in _analystSettings.MonitoringZones)
            if (zone.Id.Equals(changedZone.Id))
            {
              zone.Name = changedZone.Name;

              if (changedZone.Map != null)
                zone.Map = changedZone.Map;

              break;
            }

        OnPropertyChanged("ZonesList");
      }
    }

    #region inactive time properties
    /// <summary>
    /// Секунды простоя
    /// </summary>
    public int InactiveSeconds
    {
      get
      {
        return _selectedIndex == -1 ?
                    DefaultInactiveTimeSeconds :
                    _analystSettings.MonitoringZones[_selectedIndex].InactiveTime.Seconds;
      }
      set
      {
        // The TimeSpan is rebuilt with the hours and minutes kept: for 1:05:30, setting 12 gives
        // 1:05:12.
        var newTime = _analystSettings.MonitoringZones[_selectedIndex].InactiveTime;
        var newTimeStamp = new TimeSpan(
          newTime.Hours,
          newTime.Minutes,
          value);
        _analystSettings.MonitoringZones[_selectedIndex].InactiveTime = newTimeStamp;
        OnPropertyChanged("InactiveSeconds");
      }
    }

    /// <summary>
    /// Макс. количество секунд простоя.
    /// </summary>
    public int MaxInactiveSeconds => MaxSeconds;

    /// <summary>
    /// Мин. количество секунд простоя.
    /// </summary>
    public int MinInactiveSeconds
    {
      get { return NotifyPropertyGet(() => MinInactiveSeconds); }
      set { NotifyPropertySet(() => MinInactiveSeconds, value); }
    }

    /// <summary>
    /// Минуты простоя
    /// </summary>
    public int InactiveMinutes
    {
      get
      {
        return _selectedIndex == -1 ?
               0 :
               _analystSettings.MonitoringZones[_selectedIndex].InactiveTime.Minutes;
      }
      set
      {
        // Example: at 0:01:05, setting 0 gives 0:00:05. SetMinSeconds then sets the minimum to 10,
        // since the total is at most 59, and UpdateInactiveSeconds raises the time to 0:00:10.
        var newTime = _analystSettings.MonitoringZones[_selectedIndex].InactiveTime;
        var newTimeStamp = new TimeSpan(
          newTime.Hours,
          value,
          newTime.Seconds);
        _analystSettings.MonitoringZones[_selectedIndex].InactiveTime = newTimeStamp;

        SetMinSeconds();
        UpdateInactiveSeconds();

        OnPropertyChanged("InactiveMinutes");
      }
    }

    /// <summary>
    /// Макс. минут простоя.
    /// </summary>
    public int MaxInactiveMinutes => MaxMinutes;

    /// <summary>
    /// Мин. минут простоя.
    /// </summary>
    public int MinInactiveMinutes => MinMinutes;

    /// <summary>
    /// Часы простоя
    /// </summary>
    public int InactiveHours
    {
      get
      {
        return _selectedIndex == -1 ?
               0 :
               _analystSettings.MonitoringZones[_selectedIndex].InactiveTime.Hours;
      }
      set
      {
        var newTime = _analystSettings.MonitoringZones[_selectedIndex].InactiveTime;
        var newTimeStamp = new TimeSpan(
          value,
          newTime.Minutes,
          newTime.Seconds);
        _analystSettings.MonitoringZones[_selectedIndex].InactiveTime = newTimeStamp;

        // This uses the same order as InactiveMinutes: for 1:00:05, setting 0 hours gives 0:00:05,
        // which is then raised to 0:00:10.
        SetMinSeconds();
        UpdateInactiveSeconds();

        OnPropertyChanged("InactiveHours");
      }
    }

    /// <summary>
    /// Макс. количество часов простоя.
    /// </summary>
    public int MaxInactiveHours => MaxHours;

    /// <summary>
    /// Мин. количество часов простоя.
    /// </summary>
    public int MinInactiveHours => MinHours;
    #endregion

    /// <summary>
    /// Updates the settings
    /// </summary>
    public ActivityMonitoringSettings UpdateSettings()
    {
      // Names and maps are pushed from the editor's zones into the settings through the ZonesList
      // setter. Idle times need no copying, because the time setters write to the settings
      // directly.
      ZonesList = ZoneEditorVm.Zones;

      OnPropertyChanged("ZonesList");

      return _analystSettings;
    }

    /// <summary>
    /// Adds new zone.
    /// </summary>
    /// <param name="newZoneBase">
    /// The new Zone.
    /// </param>
    public void AddNewZone(ZoneBase newZoneBase)
    {
      // The new zone takes its idle time from the selected zone, or the default when no valid zone
      // is selected; it is copied so the two zones never share one value.
      var time = SelectedIndex >= 0 && SelectedIndex < _analystSettings.MonitoringZones.Count
        ? _analystSettings.MonitoringZones[SelectedIndex].InactiveTime
        : TimeSpan.FromSeconds(DefaultInactiveTimeSeconds);
      // The name is computed before the Add below, so the new zone's own name is not counted.
      var name = GetUniqueName();
      var newZone = new MonitoringZone
      {
        Id = newZoneBase.Id,
        InactiveTime = CopyHelper.Copy(time),
        Name = name
      };

      _analystSettings.MonitoringZones.Add(newZone);

      OnPropertyChanged("ZonesList");
    }

    /// <summary>
    /// Deletes Zone
    /// </summary>
    /// <param name="id">Id of zone to remove</param>
    public void DeleteZone(Guid id)
    {
      // Only the first zone with this Id is removed, and the loop exits right after Remove so
      // enumeration does not go on over the changed collection. If no zone matches, nothing
      // changes but ZonesList is still announced.
      foreach (var zone in _analystSettings.MonitoringZones.Where(zone => zone.Id.Equals(id)))
      {
        _analystSettings.MonitoringZones.Remove(zone);
        break;
      }
      OnPropertyChanged("ZonesList");
    }

    protected override async Task<bool> TryProcessOkAsync()
    {
      // All is true on an empty collection, so OK is refused both when every zone has an empty map
      // and when there are no zones.
      if (ZoneEditorVm.Zones.All(zone => zone.IsMapEmpty()))
      {
        _userInteractiveService.ShowInfo(Localization.Strings.Plugins.ShelfFullness.SettingsNotSetError);

        return false;
      }

      return true;
    }

    private void Zones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only Add and Remove are copied, and only the first item of each event; Replace, Move and
      // Reset leave MonitoringZones unchanged.
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          AddNewZone(e.NewItems[0] as ZoneBase);
          break;
        case NotifyCollectionChangedAction.Remove:
          var zone = e.OldItems[0] as ZoneBase;
          DeleteZone(zone.Id);
          break;
      }
    }

    private void SetMinSeconds()
    {
      if (_selectedIndex == -1)
        return;
      var inactiveTime = _analystSettings.MonitoringZones[_selectedIndex].InactiveTime;

      // A total of at most 59 seconds means hours and minutes are both zero, so the seconds may
      // not go below 10. At 0:01:00 the total is 60, so the seconds may go down to 0.
      if (inactiveTime.TotalSeconds <= MaxSeconds)
        MinInactiveSeconds = DefaultInactiveTimeSeconds;
      else
        MinInactiveSeconds = 0;
    }

    private void UpdateInactiveSeconds()
    {
      if (_selectedIndex == -1)
        return;

      // The time is raised only when its total is under 10 seconds. Going through the
      // InactiveSeconds setter keeps the hours and minutes and announces the change.
      if (_analystSettings.MonitoringZones[_selectedIndex].InactiveTime.TotalSeconds < DefaultInactiveTimeSeconds)
        InactiveSeconds = DefaultInactiveTimeSeconds;
    }
    
    /// <summary>
    /// Уникальное имя зоны.
    /// Действует только для vm.
    /// </summary>
    /// <returns>уникальное имя зоны</returns>
    private string GetUniqueName()
    {
      var name = $"{Localization.Strings.MacroscopSDK.ZoneDefaultName} {1}";

      // Tries the default name with 1, 2, and so on until no zone has it. The first pass sets the
      // name with 1 again, so when zones with 1 and 2 exist the loop ends on 3. ZonesList is
      // rebuilt for each check.
      for (int i = 1; ZonesList.FirstOrDefault(zone => string.Equals(zone.Name, name)) != null; ++i)
      {
        name = $"{Localization.Strings.MacroscopSDK.ZoneDefaultName} {i}";
      }

      return name;
    }
  }
}
