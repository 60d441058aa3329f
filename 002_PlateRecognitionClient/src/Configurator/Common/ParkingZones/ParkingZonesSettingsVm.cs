using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Helpers;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Configurator.Common.ParkingZones
{
    /// <summary>
    /// The parking zones of the plug-in (general settings): parking mode on or off and a zone editor
    /// for each zone, editing copies of the zones given. Invalid while any zone editor is invalid;
    /// only one zone is edited at a time.
    /// </summary>
    internal class ParkingZonesSettingsVm : BaseViewModel
    {
        private readonly ISecObjectDescription _rootSecObjectDescription;
        private readonly Guid _pluginId;
        private readonly IPluginsConfigReader _configReader;

        public ParkingZonesSettingsVm(List<ParkingZoneSettings> zones, ISecObjectDescription rootSecObjectDescription, Guid pluginId,
            GeneralSettings generalSettings, IPluginsConfigReader configReader)
        {
            _rootSecObjectDescription = rootSecObjectDescription;
            _pluginId = pluginId;
            _configReader = configReader;
            IsParkingModeEnabled = generalSettings.EnableParkingMode;
            Zones = new ObservableCollection<ParkingZoneEditorVm>();
            foreach (ParkingZoneSettings zone in zones ?? new List<ParkingZoneSettings>())
            {
                AddZone(new ParkingZoneSettings(zone));
            }
            AddZoneCommand = new RelayCommand(o => AddZone(ParkingZoneSettings.GetDefaultZone()));
        }

        public bool? IsParkingModeEnabled
        {
            get => NotifyPropertyGet(() => IsParkingModeEnabled);
            set => NotifyPropertySet(() => IsParkingModeEnabled, value);
        }

        public ObservableCollection<ParkingZoneEditorVm> Zones { get; }

        public ICommand AddZoneCommand { get; }

        public void UpdateGeneralSettings(GeneralSettings settings)
        {
            settings.EnableParkingMode = IsParkingModeEnabled == true;
            settings.ParkingZones = Zones.Select(zone => zone.ParkingZoneSettings).ToList();
        }

        private void AddZone(ParkingZoneSettings zoneSettings)
        {
            var zone = new ParkingZoneEditorVm(zoneSettings, _rootSecObjectDescription, _pluginId, _configReader);
            zone.ZoneDeleting += OnZoneDeleting;
            zone.EditModeChanging += OnEditModeChanging;
            zone.AreAllPropertiesValidChanged += Validate;
            Zones.Add(zone);
            Validate();
        }

        private void OnZoneDeleting(ParkingZoneEditorVm zone)
        {
            zone.AreAllPropertiesValidChanged -= Validate;
            Zones.Remove(zone);
            Validate();
        }

        /// <summary>A zone asked to be edited: it becomes the only active editor (asked again, none is).</summary>
        private void OnEditModeChanging(ParkingZoneEditorVm zone)
        {
            bool activate = !zone.IsEditorActive;
            foreach (ParkingZoneEditorVm other in Zones)
            {
                other.IsEditorActive = false;
            }
            zone.IsEditorActive = activate;
        }

        private void Validate()
        {
            if (Zones.All(zone => zone.AreAllPropertiesValid))
                MarkPropertyValid(() => Zones);
            else
                MarkPropertyInvalid(() => Zones);
        }
    }
}
