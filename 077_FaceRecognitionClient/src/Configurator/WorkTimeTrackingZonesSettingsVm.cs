/*
 * Manages the editable list of work-time tracking zones. Each saved WorkTimeZone is wrapped in an
 * editor view model, and the zone editors' delete, edit-mode and validity events are subscribed
 * to. Those events keep three shared states: only one editor active at a time, SelectedZone and
 * IsInZoneEditMode following the last editor whose edit mode changed, and AreAnyZoneInvalid
 * summarizing validity. GetWorkTimeZones maps the editors back to their zone models for saving.
 */
using Gardalor;
using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Settings;
using GUISDK.Helpers;
using Gardalor.GUI;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace FaceRecognition.Client.Configurator
{
    class WorkTimeTrackingZonesSettingsVm : BaseViewModel
    {
        private readonly ISecObjectDescription _rootDescription;
        private readonly Guid _faceRecognitionPluginId;

        /// <summary>
        /// A null zone collection leaves the list empty, but the add command is still created,
        /// because it is assigned before the null check.
        /// </summary>
        public WorkTimeTrackingZonesSettingsVm(IReadOnlyCollection<WorkTimeZone> workTimeZones, ISecObjectDescription rootDescription, Guid faceRecognitionPluginId)
        {
            WorkTimeZones = new ObservableCollection<WorkTimeTrackingZoneEditorVm>();
            _rootDescription = rootDescription;
            _faceRecognitionPluginId = faceRecognitionPluginId;
            AddWorkTimeZoneCommand = new RelayCommand(AddWorkTimeZone);
            if (workTimeZones == null)
            {
                return;
            }

            foreach (var zone in workTimeZones)
            {
                AddZone(zone);
            }
        }

        public ICommand AddWorkTimeZoneCommand { get; }

        /// <summary>
        /// Holds the zone editors in display order, which is also the order GetWorkTimeZones
        /// returns.
        /// </summary>
        public ObservableCollection<WorkTimeTrackingZoneEditorVm> WorkTimeZones
        {
            get => NotifyPropertyGet(() => WorkTimeZones);
            set => NotifyPropertySet(() => WorkTimeZones, value);
        }
        public WorkTimeTrackingZoneEditorVm SelectedZone
        {
            get => NotifyPropertyGet(() => SelectedZone);
            set => NotifyPropertySet(() => SelectedZone, value);
        }
        public bool IsInZoneEditMode
        {
            get => NotifyPropertyGet(() => IsInZoneEditMode);
            set => NotifyPropertySet(() => IsInZoneEditMode, value);
        }
        public bool AreAnyZoneInvalid
        {
            get => NotifyPropertyGet(() => AreAnyZoneInvalid);
            set => NotifyPropertySet(() => AreAnyZoneInvalid, value);
        }

        public List<WorkTimeZone> GetWorkTimeZones()
        {
            return WorkTimeZones.Select(z => z.WorkTimeZone).ToList();
        }

        /// <summary>
        /// All three handlers are removed before the editor leaves the list, so a deleted editor no
        /// longer calls back into this view model. Validity is then recomputed, because the removed
        /// zone may have been the only invalid one.
        /// </summary>
        private void DeleteWorkTimeZone(WorkTimeTrackingZoneEditorVm zoneEditorVm)
        {
            zoneEditorVm.ZoneDeleting -= DeleteWorkTimeZone;
            zoneEditorVm.EditModeChanging -= OnEditModeChanging;
            zoneEditorVm.IsZoneValidStateChanged -= ValidateZones;
            WorkTimeZones.Remove(zoneEditorVm);
            ValidateZones();
        }

        /// <summary>
        /// Every other editor is deactivated, so at most one zone is edited at a time. The
        /// edit-mode flag follows the editor that raised the event, which may be either turning on
        /// or turning off.
        /// </summary>
        private void OnEditModeChanging(WorkTimeTrackingZoneEditorVm zoneEditorVm)
        {
            foreach (var wtZoneView in WorkTimeZones)
            {
                if (wtZoneView != zoneEditorVm)
                {
                    wtZoneView.IsEditorActive = false;
                }
            }
            IsInZoneEditMode = zoneEditorVm.IsEditorActive;
            SelectedZone = zoneEditorVm;
        }
        private void AddZone(WorkTimeZone zone)
        {
            var newZone = new WorkTimeTrackingZoneEditorVm(zone, _rootDescription, _faceRecognitionPluginId);
            newZone.ZoneDeleting += DeleteWorkTimeZone;
            newZone.EditModeChanging += OnEditModeChanging;
            newZone.IsZoneValidStateChanged += ValidateZones;
            // The flag is OR-ed in, so adding a valid zone never clears an earlier invalid one; a
            // full recount happens only in ValidateZones.
            AreAnyZoneInvalid |= newZone.IsZoneInvalid;
            WorkTimeZones.Add(newZone);
        }
        private void ValidateZones()
        {
            // The fold starts from false, so an empty list counts as having no invalid zone.
            AreAnyZoneInvalid = WorkTimeZones.Aggregate(false, (current, zone) => current | zone.IsZoneInvalid);
        }
        private void AddWorkTimeZone(object o)
        {
            var tempColl = new List<Guid>();

            // The default name uses the count after adding: with two zones, the new one gets
            // number 3. Names are not checked, so adding after a deletion can repeat a number.
            var zone = new WorkTimeZone( tempColl,tempColl) {Name = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.ZoneDefaultName, WorkTimeZones.Count + 1) };
            AddZone(zone);
        }
    }
}
