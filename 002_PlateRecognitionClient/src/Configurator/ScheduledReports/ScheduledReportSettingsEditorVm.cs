using System;
using System.Collections.Generic;
using System.Linq;
using AutoVPRSPlugin;
using Gardalor.ScheduledReports;
using GUISDK;
using GUISDK.Helpers;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Report.Parking.Common;
using PlateRecognition.Common;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Configurator.ScheduledReports
{
    /// <summary>
    /// Settings of a scheduled plate report: the report's content, the parking zones of a parking
    /// report (at least one, else invalid) and the car groups to list.
    /// </summary>
    internal class ScheduledReportSettingsEditorVm : BaseViewModel
    {
        public ScheduledReportSettingsEditorVm(IEnumerable<ParkingZoneSettings> parkingZonesList)
        {
            ContentTypes = Enum.GetValues(typeof(ScheduledReportContentType)).Cast<ScheduledReportContentType>().ToList();
            ParkingZones = new ComboWithCheckBoxesItems<ParkingZoneComboWithCheckBoxesVm>();
            foreach (ParkingZoneSettings zone in parkingZonesList)
            {
                var item = new ParkingZoneComboWithCheckBoxesVm(zone, false);
                item.PropertyChanged += (sender, args) => Validate();
                ParkingZones.Add(item);
            }
            FilterGroups = new ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();
        }

        public event Action SelectedScheduledReportContentTypeChanged;

        public IReadOnlyList<ScheduledReportContentType> ContentTypes { get; }

        public ScheduledReportContentType SelectedScheduledReportContentType
        {
            get => NotifyPropertyGet(() => SelectedScheduledReportContentType);
            set
            {
                NotifyPropertySet(() => SelectedScheduledReportContentType, value);
                Validate();
                SelectedScheduledReportContentTypeChanged?.Invoke();
            }
        }

        public ComboWithCheckBoxesItems<ParkingZoneComboWithCheckBoxesVm> ParkingZones { get; }

        public ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm> FilterGroups { get; }

        /// <summary>
        /// Shows the settings given; the groups come from the plug-in's car database.
        /// </summary>
        public async void Initialize(Guid pluginId, ICarContext carContext, PlateScheduledReportSettings settings)
        {
            foreach (ParkingZoneComboWithCheckBoxesVm zone in ParkingZones)
            {
                zone.IsSelected = settings.ParkingZoneIds.Contains(zone.Zone.ZoneId);
            }
            SelectedScheduledReportContentType = settings.ContentType;

            try
            {
                foreach (CarGroup group in await carContext.ClientCache.GetGroupsAsync())
                {
                    FilterGroups.Add(new CarGroupComboWithCheckBoxesVm(group, settings.GroupIds.Contains(group.Id)));
                }
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "Failed to load the car groups of plug-in " + pluginId);
            }
        }

        public IScheduledReportSettings GetReportSettings()
        {
            return new PlateScheduledReportSettings
            {
                ContentType = SelectedScheduledReportContentType,
                ParkingZoneIds = ParkingZones.Where(zone => zone.IsSelected).Select(zone => zone.Zone.ZoneId).ToList(),
                GroupIds = FilterGroups.Where(group => group.IsSelected).Select(group => group.GroupVm.Id).ToList()
            };
        }

        private void Validate()
        {
            if (SelectedScheduledReportContentType == ScheduledReportContentType.Standard || ParkingZones.Any(zone => zone.IsSelected))
                MarkPropertyValid(() => ParkingZones);
            else
                MarkPropertyInvalid(() => ParkingZones);
        }
    }
}
