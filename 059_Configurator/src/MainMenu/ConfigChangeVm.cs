/*
 * Tracks which parts of the configuration differ from the applied state and whether applying or
 * storage should be blocked. The settings change detector drives it through CommonConfigEditorVm,
 * using NotifySettingsChanged for per-stage flags and the three other Notify methods for status
 * flags. When IsConfigNotActual or WasConfigChangedLocally is set to true, ApplyIsBlocked(true) is
 * raised, and a real change of IsStorageNotAvailable raises StorageIsBlocked with the new value.
 * The shown code never raises ApplyIsBlocked with false.
 */
using System;
using System.Linq.Expressions;
using GUISDK.Helpers;

namespace Configurator.MainMenu
{
    internal class ConfigChangeVm : BaseViewModel
    {
        /// <summary>
        /// This and the next seven flags can only be changed through NotifySettingsChanged, one
        /// flag per stage.
        /// </summary>
        public bool VideoAnalyticsSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => VideoAnalyticsSettingsAreDifferent);

            private set => NotifyPropertySet(() => VideoAnalyticsSettingsAreDifferent, value);
        }

        public bool AutomationSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => AutomationSettingsAreDifferent);

            private set => NotifyPropertySet(() => AutomationSettingsAreDifferent, value);
        }

        public bool ProfilesSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => ProfilesSettingsAreDifferent);

            private set => NotifyPropertySet(() => ProfilesSettingsAreDifferent, value);
        }

        public bool ChannelSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => ChannelSettingsAreDifferent);

            private set => NotifyPropertySet(() => ChannelSettingsAreDifferent, value);
        }

        public bool ServerSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => ServerSettingsAreDifferent);

            private set => NotifyPropertySet(() => ServerSettingsAreDifferent, value);
        }

        public bool PlanSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => PlanSettingsAreDifferent);

            private set => NotifyPropertySet(() => PlanSettingsAreDifferent, value);
        }

        public bool GisSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => GisSettingsAreDifferent);

            private set => NotifyPropertySet(() => GisSettingsAreDifferent, value);
        }

        public bool UserSettingsAreDifferent
        {
            get => NotifyPropertyGet(() => UserSettingsAreDifferent);

            private set => NotifyPropertySet(() => UserSettingsAreDifferent, value);
        }

        /// <summary>
        /// Setting false only updates the property; only true raises ApplyIsBlocked.
        /// </summary>
        public bool IsConfigNotActual
        {
            get => NotifyPropertyGet(() => IsConfigNotActual);
            set
            {
                NotifyPropertySet(() => IsConfigNotActual, value);
                if (value)
                {
                    ApplyIsBlocked?.Invoke(true);
                }
            }
        }

        public bool IsSmallSize
        {
            get => NotifyPropertyGet(() => IsSmallSize);
            set => NotifyPropertySet(() => IsSmallSize, value);
        }

        /// <summary>
        /// Like IsConfigNotActual, only true raises ApplyIsBlocked; resetting to false does not
        /// raise an unblocking event.
        /// </summary>
        public bool WasConfigChangedLocally
        {
            get => NotifyPropertyGet(() => WasConfigChangedLocally);
            set
            {
                NotifyPropertySet(() => WasConfigChangedLocally, value);
                if (value)
                {
                    ApplyIsBlocked?.Invoke(true);
                }
            }
        }

        public bool IsStorageNotAvailable
        {
            get => NotifyPropertyGet(() => IsStorageNotAvailable);
            set
            {
                // Assigning the current value returns early, so StorageIsBlocked is raised only on
                // a real change.
                if (IsStorageNotAvailable == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsStorageNotAvailable, value);
                StorageIsBlocked?.Invoke(value);
            }
        }

        public event Action<bool> ApplyIsBlocked;
        public event Action<bool> StorageIsBlocked;

        /// <summary>
        /// Records whether one stage's settings differ. Stages without a case, such as NoRights,
        /// are ignored; for example, (ServerSettings, true) sets only ServerSettingsAreDifferent.
        /// </summary>
        public void NotifySettingsChanged(ConfigStages stage, bool isSettingChanged)
        {
            switch (stage)
            {
                default:
                    return;
                case ConfigStages.ChannelsSettings:
                    ChannelSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.ServerSettings:
                    ServerSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.UserSettings:
                    UserSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.PlanSettings:
                    PlanSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.GisSettings:
                    GisSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.ProfilesSettings:
                    ProfilesSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.AutomationSettings:
                    AutomationSettingsAreDifferent = isSettingChanged;
                    break;
                case ConfigStages.VideoAnalyticsSettings:
                    VideoAnalyticsSettingsAreDifferent = isSettingChanged;
                    break;
            }
        }

        /// <summary>
        /// Called when the config changed remotely. It only ever sets the flag to true, so it stays
        /// set until a caller assigns false.
        /// </summary>
        public void NotifyActualityConfigChanged()
        {
            IsConfigNotActual = true;
        }

        public void NotifyConfigChangedLocally()
        {
            WasConfigChangedLocally = true;
        }

        /// <summary>
        /// The incoming value is stored unchanged as IsStorageNotAvailable.
        /// </summary>
        public void NotifyStorageAvailabilityChanged(bool value)
        {
            IsStorageNotAvailable = value;
        }
    }
}
