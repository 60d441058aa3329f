using AutoVPRSPlugin;
using GUISDK.Helpers;

namespace PlateRecognition.Client.Configurator.Common
{
    /// <summary>
    /// The barrier part of the settings dialog: whether the plug-in drives the channel's barrier, by
    /// hand and/or for the cars of barrier groups, and after how many seconds it closes it again.
    /// </summary>
    internal class BarrierSettingsVm : BaseViewModel
    {
        public BarrierSettingsVm(ChannelSettings settings)
        {
            IsBarrierControlEnabled = settings.PluginBarrierControlEnabled;
            IsManualControlEnabled = settings.PluginBarrierManualControlEnabled;
            IsAutomaticControlEnabled = settings.PluginBarrierAutomaticControlEnabled;
            IsAutoCloseEnabled = settings.IsBarrierSupportAutoClose;
            AutoCloseDelaySeconds = settings.PluginBarrierAutomaticCloseTimeDely;
        }

        public bool IsBarrierControlEnabled
        {
            get => NotifyPropertyGet(() => IsBarrierControlEnabled);
            set => NotifyPropertySet(() => IsBarrierControlEnabled, value);
        }

        public bool IsManualControlEnabled
        {
            get => NotifyPropertyGet(() => IsManualControlEnabled);
            set => NotifyPropertySet(() => IsManualControlEnabled, value);
        }

        public bool IsAutomaticControlEnabled
        {
            get => NotifyPropertyGet(() => IsAutomaticControlEnabled);
            set => NotifyPropertySet(() => IsAutomaticControlEnabled, value);
        }

        public bool IsAutoCloseEnabled
        {
            get => NotifyPropertyGet(() => IsAutoCloseEnabled);
            set => NotifyPropertySet(() => IsAutoCloseEnabled, value);
        }

        /// <summary>A negative delay is marked invalid.</summary>
        public int AutoCloseDelaySeconds
        {
            get => NotifyPropertyGet(() => AutoCloseDelaySeconds);
            set
            {
                NotifyPropertySet(() => AutoCloseDelaySeconds, value);
                if (value < 0)
                    MarkPropertyInvalid(() => AutoCloseDelaySeconds);
                else
                    MarkPropertyValid(() => AutoCloseDelaySeconds);
            }
        }

        public void UpdateSettings(ChannelSettings settings)
        {
            settings.PluginBarrierControlEnabled = IsBarrierControlEnabled;
            settings.PluginBarrierManualControlEnabled = IsManualControlEnabled;
            settings.PluginBarrierAutomaticControlEnabled = IsAutomaticControlEnabled;
            settings.IsBarrierSupportAutoClose = IsAutoCloseEnabled;
            settings.PluginBarrierAutomaticCloseTimeDely = AutoCloseDelaySeconds;
        }
    }
}
