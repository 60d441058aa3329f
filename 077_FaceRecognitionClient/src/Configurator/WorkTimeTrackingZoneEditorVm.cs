using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FaceRecognition.Settings;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Configurator
{
    /// <summary>
    /// One work-time zone of the settings dialog: its name and the face cameras by which people come
    /// in and go out (only cameras the face analyst runs on are offered). A zone needs at least one
    /// entry and one exit camera.
    /// </summary>
    internal class WorkTimeTrackingZoneEditorVm : BaseViewModel
    {
        public WorkTimeTrackingZoneEditorVm(WorkTimeZone workTimeZone, ISecObjectDescription rootDescription, Guid faceRecognitionPluginId)
        {
            WorkTimeZone = workTimeZone;
            Cameras = (rootDescription?.GetAllChildrenChannelDescriptions() ?? new List<IChannelDescription>())
                .Where(channel => channel.AttachedAnalysts.Contains(faceRecognitionPluginId))
                .Select(channel => new ZoneCamera(this, channel.Id, channel.Name))
                .ToList();
            DeleteWorkTimeZoneCommand = new RelayCommand(o => ZoneDeleting?.Invoke(this));
            EditZoneCommand = new RelayCommand(o =>
            {
                IsEditorActive = !IsEditorActive;
                EditModeChanging?.Invoke(this);
            });
            IsZoneInvalid = !IsValid();
        }

        public event Action<WorkTimeTrackingZoneEditorVm> ZoneDeleting;
        public event Action<WorkTimeTrackingZoneEditorVm> EditModeChanging;
        public event Action IsZoneValidStateChanged;

        public WorkTimeZone WorkTimeZone { get; }

        public IReadOnlyList<ZoneCamera> Cameras { get; }

        public ICommand DeleteWorkTimeZoneCommand { get; }

        public ICommand EditZoneCommand { get; }

        public string ZoneName
        {
            get => WorkTimeZone.Name;
            set
            {
                WorkTimeZone.Name = value;
                OnPropertyChanged(nameof(ZoneName));
            }
        }

        public bool IsEditorActive
        {
            get => NotifyPropertyGet(() => IsEditorActive);
            set => NotifyPropertySet(() => IsEditorActive, value);
        }

        public bool IsZoneInvalid
        {
            get => NotifyPropertyGet(() => IsZoneInvalid);
            private set => NotifyPropertySet(() => IsZoneInvalid, value);
        }

        private bool IsValid()
        {
            return WorkTimeZone.InCameraIds.Any() && WorkTimeZone.OutCameraIds.Any();
        }

        private void SetCamera(List<Guid> cameraIds, Guid cameraId, bool isSet)
        {
            cameraIds.Remove(cameraId);
            if (isSet)
            {
                cameraIds.Add(cameraId);
            }

            IsZoneInvalid = !IsValid();
            IsZoneValidStateChanged?.Invoke();
        }

        /// <summary>A face camera of the zone's editor: whether people come in or go out by it.</summary>
        internal class ZoneCamera : BaseViewModel
        {
            private readonly WorkTimeTrackingZoneEditorVm _zone;

            public ZoneCamera(WorkTimeTrackingZoneEditorVm zone, Guid id, string name)
            {
                _zone = zone;
                Id = id;
                Name = name;
            }

            public Guid Id { get; }

            public string Name { get; }

            public bool IsEntry
            {
                get => _zone.WorkTimeZone.InCameraIds.Contains(Id);
                set
                {
                    _zone.SetCamera(_zone.WorkTimeZone.InCameraIds, Id, value);
                    OnPropertyChanged(nameof(IsEntry));
                }
            }

            public bool IsExit
            {
                get => _zone.WorkTimeZone.OutCameraIds.Contains(Id);
                set
                {
                    _zone.SetCamera(_zone.WorkTimeZone.OutCameraIds, Id, value);
                    OnPropertyChanged(nameof(IsExit));
                }
            }
        }
    }
}
