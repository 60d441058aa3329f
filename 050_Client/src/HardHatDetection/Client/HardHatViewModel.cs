using GUISDK.Helpers;
using HardHatDetection.Common.Events;

namespace HardHatDetection.Client
{
    /// <summary>The overlay's warning: shown while the detector's module reports a problem, hidden when it works or when hidden by the user.</summary>
    internal class HardHatViewModel : BaseViewModel
    {
        public string WarningText
        {
            get { return NotifyPropertyGet(() => WarningText); }
            private set { NotifyPropertySet(() => WarningText, value); }
        }

        public bool IsWarningVisible
        {
            get { return NotifyPropertyGet(() => IsWarningVisible); }
            private set { NotifyPropertySet(() => IsWarningVisible, value); }
        }

        public void SetViewWarningMode(StatusEvent statusEvent)
        {
            switch (statusEvent.State)
            {
                case 1:
                    WarningText = Localization.Strings.PluginsTables.Main.NeuroLibFull;
                    IsWarningVisible = true;
                    break;
                case 2:
                    WarningText = Localization.Strings.FaceRecognitionPlugin.Visualiser.GpuErrorHeader;
                    IsWarningVisible = true;
                    break;
                default:
                    HideWarningControl();
                    break;
            }
        }

        public void HideWarningControl()
        {
            WarningText = string.Empty;
            IsWarningVisible = false;
        }
    }
}
