/*
 * Edits a channel's motion detection zones in a dialog. The channel's zones are wrapped in
 * MotionDetectorZoneVm items in ZoneList, and adding and deleting change only that list.
 * CurrentZone is a separate ZoneBase built by SetCurrentZone, and NotifyZoneChanged copies its Map
 * back onto the list entry with the same ZoneId. On OK the channel's zones are replaced with the
 * list's zones. UpdateMenuActions must run after every change to the list, because it wires the
 * delete handlers and sets whether deleting is allowed.
 */
using GUISDK;
using GUISDK.GuiEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Gardalor;
using Configurator.TabCameras.CommonConfigLogic;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.Common;
using Localization;
using Gardalor.Common;
using System;
using System.Windows.Input;
using System.Windows;

namespace Configurator.TabCameras.TabMotionDetection
{
    [View(typeof(MdZoneEditor))]
    internal class MdZoneEditorVm : ViewModelWithOkCancelOptions
    {
        public MdZoneEditorVm(IChannelMotionDetectionSettings channelMotionDetectionSettings
            , ICameraStreamsSettingsEditor cameraStreamsSettingsEditor
            , IChannelsConfigReader channelsConfigReader

            , string title)
            : base(title, string.Empty)
        {
            _channelMotionDetectionSettings = channelMotionDetectionSettings;
            _channelsConfigReader = channelsConfigReader;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;

            AddNewZoneCommand = new RelayCommand(AddNewZone);

            var mdZoneVms =
                channelMotionDetectionSettings.Zones.Select(zone => new MotionDetectorZoneVm(zone));

            ZoneList = new ObservableCollection<MotionDetectorZoneVm>(mdZoneVms);

            // Wires delete handlers for the loaded zones and sets whether deleting is allowed
            // before the view shows them.
            UpdateMenuActions();
        }

        public ObservableCollection<MotionDetectorZoneVm> ZoneList { get; }

        [InjectableField]
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        public ICommand AddNewZoneCommand { get; }

        public ZoneBase CurrentZone
        {
            get { return NotifyPropertyGet(() => CurrentZone); }
            set { NotifyPropertySet(() => CurrentZone, value); }
        }

        public int SelectedIndex
        {
            get { return NotifyPropertyGet(() => SelectedIndex); }
            set { NotifyPropertySet(() => SelectedIndex, value); }
        }

        public StreamTypes AnalyseStreamType { get; set; }

        /// <summary>
        /// Builds a new init-params object on every read, using the AnalyseStreamType in effect at
        /// that moment.
        /// </summary>
        public VideoViewerInitParams ViewerInitParams => new ConfiguratorRtViewerInitParams(AnalyseStreamType, _channelsConfigReader, _timeZoneSettingsProvider);

        public Guid ChannelId => _channelMotionDetectionSettings.ChannelGeneralSettings.Id;

        private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly IChannelsConfigReader _channelsConfigReader;

        public void SetCurrentZone(MDZoneDef newCurrentZone)
        {
            if (newCurrentZone == null)
            {
                CurrentZone = null;
                return;
            }

            // The new ZoneBase is separate from the list entry, so edits to CurrentZone reach
            // ZoneList only through NotifyZoneChanged.
            CurrentZone = new ZoneBase
            {
                Id = newCurrentZone.ZoneId,
                Map = newCurrentZone.Map,
                Name = newCurrentZone.Name,
            };
        }

        public void OnObjectSizeChanged(Size newSize)
        {
            var zoneVm = GetSelectedZone();
            if (zoneVm == null) return;
            var zonedef = zoneVm.Zone;
            // The selected entry gets the new size, and then the first list entry with the same
            // ZoneId gets it too.
            zonedef.MinObjWidth = (float)newSize.Width;
            zonedef.MinObjHeight = (float)newSize.Height;

            var foundZoneDefInList = ZoneList.FirstOrDefault(zoneVm2 => zoneVm2.Zone.ZoneId == zonedef.ZoneId)?.Zone;
            if (foundZoneDefInList == null) return;
            foundZoneDefInList.MinObjWidth = (float)newSize.Width;
            foundZoneDefInList.MinObjHeight = (float)newSize.Height;
        }

        public void NotifyZoneChanged()
        {
            // With no current zone there is nothing to write back, so this returns without
            // changes.
            if (CurrentZone == null) return;
            var foundZoneDefInList = ZoneList.FirstOrDefault(def => def.Zone.ZoneId == CurrentZone.Id)?.Zone;
            if (foundZoneDefInList != null)
                foundZoneDefInList.Map = CurrentZone.Map;
        }

        public Rect GetInitialRectForSelectRegion()
        {
            // ElementAtOrDefault yields null for a negative or too-large index, so an unselected
            // list gives Rect.Empty.
            var curzone = ZoneList.ElementAtOrDefault(SelectedIndex)?.Zone;
            if (curzone == null) return Rect.Empty;
            // Centres the minimum object box on 0.5, 0.5. For example, a width of 0.2 and a height
            // of 0.1 give a rect at (0.4, 0.45) of size 0.2 by 0.1.
            return new Rect(0.5 - curzone.MinObjWidth / 2f, 0.5 - curzone.MinObjHeight / 2f, curzone.MinObjWidth, curzone.MinObjHeight);
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            // Clears the channel's zones and re-adds them in list order, so deletions and
            // reordering made in the dialog take effect only on OK.
            _channelMotionDetectionSettings.ClearZones();
            foreach (var zoneVm in ZoneList)
                _channelMotionDetectionSettings.AddZone(zoneVm.Zone);
            return base.TryProcessOkAsync();
        }

        private void UpdateMenuActions()
        {
            // Deleting is allowed only while more than one zone exists, so the last zone cannot be
            // deleted.
            var deletionEnabled = ZoneList.Count > 1;
            foreach (var motionDetectorZoneVm in ZoneList)
            {
                // Removing the handler before adding it keeps each zone subscribed exactly once,
                // however often this runs.
                motionDetectorZoneVm.DeleteZoneActionExecuted -= OnDeleteZoneActionExecuted;
                motionDetectorZoneVm.DeleteZoneActionExecuted += OnDeleteZoneActionExecuted;
                motionDetectorZoneVm.IsDeleteActionEnabled = deletionEnabled;
            }
        }

        private MotionDetectorZoneVm GetSelectedZone()
        {
            if (SelectedIndex < 0 || SelectedIndex >= ZoneList.Count)
                return null;

            return ZoneList[SelectedIndex];
        }

        private void DeleteZone(MotionDetectorZoneVm zone)
        {
            // Finds the entry to remove by ZoneId and returns without changes if no entry has that
            // id.
            var curZone = ZoneList.FirstOrDefault(def => def.Zone.ZoneId == zone.Zone.ZoneId);
            if (curZone == null) return;
            ZoneList.Remove(curZone);

            // Unsubscribes the deleted zone and then recomputes deletion for the remaining zones,
            // which disables it once one zone is left.
            zone.DeleteZoneActionExecuted -= OnDeleteZoneActionExecuted;
            ZoneList.Remove(zone);

            UpdateMenuActions();
        }

        private void AddNewZone(object o)
        {
            var name = GetNewZoneName();
            var zone = CreateZone(name);
            var zoneVm = new MotionDetectorZoneVm(zone);

            ZoneList.Add(zoneVm);
            // Selects the new zone. Going from one zone to two re-enables deleting on both zones.
            SelectedIndex = ZoneList.Count - 1;
            UpdateMenuActions();
        }

        private string GetNewZoneName()
        {
            // Numbers the name from the current count. With two zones, the format receives 3.
            return string.Format(Strings.Configurator.ChannelSettingsEditor.ZoneDefaultName, ZoneList.Count + 1);
        }

        private MDZoneDef CreateZone(string name)
        {
            return MDZoneDef.CreateFromZoneBase(new ZoneBase
            {
                Name = name,
            });
        }

        private void OnDeleteZoneActionExecuted(MotionDetectorZoneVm zone)
        {
            DeleteZone(zone);
        }
    }
}
