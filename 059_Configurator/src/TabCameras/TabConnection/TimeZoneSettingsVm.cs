/*
 * View model for a camera channel's time zone options. The constructor lists the system time zones
 * that TZConvert knows and creates the validation view model, whose change event it forwards. For
 * single-camera settings it also loads the stored custom zone id and flag. The UseCustomTimeZone
 * and CustomTimeZone setters write back to the IChannelTimeZoneSettings and then revalidate.
 * CustomTimeZone is stored as an IANA id converted from the Windows id. ServerTimeZone is filled
 * only by UpdateServerTimeZone and serves as the default when the custom zone is switched on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Gardalor;
using Gardalor.Config;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    internal class TimeZoneSettingsVm : BaseViewModel
    {
        [InjectableField]
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
        private readonly IChannelTimeZoneSettings _channelTimeZoneSettings;

        public TimeZoneSettingsVm(IChannelTimeZoneSettings channelTimeZoneSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelTimeZoneSettings = channelTimeZoneSettings;
            // Only zones whose Windows id appears in TZConvert's known ids are offered for
            // selection.
            SystemTimeZones = TimeZoneInfo.GetSystemTimeZones()
                .Where(tz => TimeZoneConverter.TZConvert.KnownWindowsTimeZoneIds.Contains(tz.Id))
                .ToList();

            TimeZoneSettingsValidationVm = new TimeZoneSettingsValidationVm(channelTimeZoneSettings, basicCameraSettingsVm);
            // Validator changes reach this view model's subscribers through
            // RaiseValidationResultChanged.
            TimeZoneSettingsValidationVm.ValidationResultChanged += RaiseValidationResultChanged;

            // For group settings nothing stored is loaded, so both custom properties keep their
            // defaults.
            if (!basicCameraSettingsVm.IsGroupSettings)
            {
                var customTimeZoneId = _channelTimeZoneSettings.CustomTimeZoneId;
                if (!string.IsNullOrWhiteSpace(customTimeZoneId))
                {
                    // If the lookup fails, the error is logged and the out value is still
                    // assigned, while the stored id is left as it was.
                    if (!TimeZoneConverter.TZConvert.TryGetTimeZoneInfo(customTimeZoneId, out var customTimeZone))
                    {
                        LoggerFactory.LogError($"The system does not have time zone with id =" + customTimeZoneId + ". {89C4C589-5F27-4D0F-B194-A962AA2F068B}");
                    }

                    // This sets the backing value directly rather than through the setter, so the
                    // stored id is not rewritten and validation is not rerun.
                    NotifyPropertySet(() => CustomTimeZone, customTimeZone);
                }

                // A null stored flag is shown as false.
                NotifyPropertySet(() => UseCustomTimeZone, _channelTimeZoneSettings.UseCustomTimeZone ?? false);
            }

            ConsiderTimeZones = _timeZoneSettingsProvider.ConsiderTimeZones;
        }

        public event Action ValidationResultChanged;

        public TimeZoneSettingsValidationVm TimeZoneSettingsValidationVm { get; }

        public List<TimeZoneInfo> SystemTimeZones { get; }

        public bool ConsiderTimeZones { get; }

        public TimeZoneInfo ServerTimeZone
        {
            get => NotifyPropertyGet(() => ServerTimeZone);
            set => NotifyPropertySet(() => ServerTimeZone, value);
        }

        public bool? UseCustomTimeZone
        {
            get => NotifyPropertyGet(() => UseCustomTimeZone);
            set
            {
                NotifyPropertySet(() => UseCustomTimeZone, value);
                // The settings object is updated before UpdateValidation runs.
                _channelTimeZoneSettings.UseCustomTimeZone = value;
                TimeZoneSettingsValidationVm.UpdateValidation();
                // Switching the option off keeps CustomTimeZone unchanged. Switching it on with no
                // zone chosen picks the server zone, or TimeZoneInfo.Local if UpdateServerTimeZone
                // has not supplied one yet.
                if (UseCustomTimeZone != true)
                {
                    return;
                }

                if (CustomTimeZone != null)
                {
                    return;
                }

                CustomTimeZone = ServerTimeZone ?? TimeZoneInfo.Local;
            }
        }

        public TimeZoneInfo CustomTimeZone
        {
            get => NotifyPropertyGet(() => CustomTimeZone);
            set
            {
                NotifyPropertySet(() => CustomTimeZone, value);
                if (value == null)
                {
                    _channelTimeZoneSettings.CustomTimeZoneId = null;
                }
                else
                {
                    try
                    {
                        // Territory "001" requests the default IANA zone mapped to the Windows id.
                        var customTimeZoneId = TimeZoneConverter.TZConvert.WindowsToIana(value.Id, "001");
                        _channelTimeZoneSettings.CustomTimeZoneId = customTimeZoneId;
                    }
                    catch (Exception ex)
                    {
                        LoggerFactory.LogException(ex, $"It is not possible to convert the time zone identifier from Windows to IANA. {{C3364235-51EA-4718-89B1-85413BD5835A}}");
                        // When conversion fails, the stored id is cleared while the property still
                        // shows the chosen zone.
                        _channelTimeZoneSettings.CustomTimeZoneId = null;
                    }
                }

                TimeZoneSettingsValidationVm.UpdateValidation();
            }
        }

        /// <summary>
        /// The server zone only changes what switching the option on picks later. It never replaces
        /// a custom zone that is already set.
        /// </summary>
        public void UpdateServerTimeZone(Guid serverId)
        {
            ServerTimeZone = _timeZoneSettingsProvider.GetServerTimeZoneOrDefault(serverId);
        }

        private void RaiseValidationResultChanged()
        {
            ValidationResultChanged?.Invoke();
        }
    }
}
