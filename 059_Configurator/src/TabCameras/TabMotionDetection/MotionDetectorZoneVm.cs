using System;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabMotionDetection
{
    /// <summary>A motion detection zone in the zones dialog's list, with its delete action.</summary>
    internal class MotionDetectorZoneVm : BaseViewModel
    {
        public MotionDetectorZoneVm(MDZoneDef zone)
        {
            Zone = zone;
            DeleteZoneCommand = new RelayCommand(o => DeleteZoneActionExecuted?.Invoke(this), o => IsDeleteActionEnabled);
        }

        public event Action<MotionDetectorZoneVm> DeleteZoneActionExecuted;

        public MDZoneDef Zone { get; }

        public string Name => Zone.Name;

        public ICommand DeleteZoneCommand { get; }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }

        public bool IsDeleteActionEnabled
        {
            get => NotifyPropertyGet(() => IsDeleteActionEnabled);
            set => NotifyPropertySet(() => IsDeleteActionEnabled, value);
        }
    }
}
