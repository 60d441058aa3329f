/*
 * Assembles the automatic plate-recognition settings page from four child view models: database,
 * barrier, recognition and parking zones. It asks the server for the recognition module's state
 * and turns that state into the version and mode text shown to the user. It then collects each
 * child's edits into fresh default general and channel settings objects. Validity changes in the
 * barrier and parking-zone children are mirrored onto this view model's matching properties.
 * Import notifications from the recognition child are passed on to outside listeners.
 */
using Gardalor;
using Gardalor.Analysis;
using AutoVPRSPlugin;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Client.Configurator.Common;
using PlateRecognition.Client.Configurator.Common.ParkingZones;
using PlateRecognition.Common;
using PlateRecognition.Common.Settings.AutoMarshal;
using System;
using System.Threading.Tasks;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal class AutoMarshalSettingsVm : BaseViewModel
    {
        private readonly ISettingsHost _settingsHost;

        /// <summary>
        /// The children are built from the same settingsHost, channelSettings and generalSettings,
        /// so each one starts from the stored values for this channelId. The event subscriptions at
        /// the end tie this view model's validation state and its SettingsImported event to the
        /// children.
        /// </summary>
        public AutoMarshalSettingsVm(ISettingsHost settingsHost, Guid channelId, IPluginClientToolSet toolSet, GeneralSettings generalSettings, AutoMarshalChannelSettings channelSettings)
        {
            _settingsHost = settingsHost;
            DataBaseSettingsVm = new DataBaseSettingsVm(channelId, toolSet, generalSettings, channelSettings, settingsHost);
            BarrierSettingsVm = new BarrierSettingsVm(channelSettings);
            RecognitionSettingsVm = new RecognitionSettingsVm(channelId, toolSet, settingsHost, channelSettings);
            var hostSettings = settingsHost.GetChannelSettingsInfo().HostSettings;
            var fileServerId = Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31");
            ParkingZonesSettingsVm = new ParkingZonesSettingsVm(generalSettings.ParkingZones, hostSettings, fileServerId, generalSettings, toolSet.ConfigReader);
            // Recognition is the only child whose import is forwarded, so SettingsImported fires
            // exactly when that child reports an import.
            RecognitionSettingsVm.SettingsImported += AdditionalSettingsVmOnSettingsImported;
            ParkingZonesSettingsVm.AreAllPropertiesValidChanged += ValidateParkingZonesSettingsVm;
            BarrierSettingsVm.AreAllPropertiesValidChanged += ValidateBarrierSettingsVm;
        }

        public event Action SettingsImported;

        public string PluginVersion
        {
            get => NotifyPropertyGet(() => PluginVersion);
            set => NotifyPropertySet(() => PluginVersion, value);
        }
        public string PluginMode
        {
            get => NotifyPropertyGet(() => PluginMode);
            set => NotifyPropertySet(() => PluginMode, value);
        }

        public bool IsErrorOccured
        {
            get => NotifyPropertyGet(() => IsErrorOccured);
            set => NotifyPropertySet(() => IsErrorOccured, value);
        }
        public bool IsLoading
        {
            get => NotifyPropertyGet(() => IsLoading);
            set => NotifyPropertySet(() => IsLoading, value);
        }

        public DataBaseSettingsVm DataBaseSettingsVm
        {
            get => NotifyPropertyGet(() => DataBaseSettingsVm);
            set => NotifyPropertySet(() => DataBaseSettingsVm, value);
        }

        public BarrierSettingsVm BarrierSettingsVm
        {
            get => NotifyPropertyGet(() => BarrierSettingsVm);
            set => NotifyPropertySet(() => BarrierSettingsVm, value);
        }

        public RecognitionSettingsVm RecognitionSettingsVm
        {
            get => NotifyPropertyGet(() => RecognitionSettingsVm);
            set => NotifyPropertySet(() => RecognitionSettingsVm, value);
        }

        public ParkingZonesSettingsVm ParkingZonesSettingsVm
        {
            get => NotifyPropertyGet(() => ParkingZonesSettingsVm);
            set => NotifyPropertySet(() => ParkingZonesSettingsVm, value);
        }

        /// <summary>
        /// Begins from defaults rather than the stored settings, so a field that neither the
        /// database nor the parking-zone child writes keeps its default value in the result.
        /// </summary>
        public AutoMarshalGeneralSettings GetGeneralSettings()
        {
            var settings = AutoMarshalGeneralSettings.GetDefaultSettings();

            DataBaseSettingsVm.UpdateGeneralSettings(settings);
            ParkingZonesSettingsVm.UpdateGeneralSettings(settings);

            return settings;
        }

        /// <summary>
        /// RecognitionSettingsVm gets the settings by ref and may swap in a different instance. It
        /// runs first so that the database and barrier children write into whichever object is
        /// finally returned.
        /// </summary>
        public AutoMarshalChannelSettings GetChannelSettings()
        {
            var settings = AutoMarshalChannelSettings.GetDefaultSettings();

            RecognitionSettingsVm.UpdateSettings(ref settings);
            DataBaseSettingsVm.UpdateChannelSettings(settings);
            BarrierSettingsVm.UpdateSettings(settings);
            return settings;
        }

        /// <summary>
        /// The server call runs off the UI thread while IsLoading is true. A null result, from a
        /// failed fetch or a reply of another type, is treated as ModuleState.NotFound. Any
        /// exception here is logged and swallowed, so callers awaiting this never see it fail.
        /// </summary>
        public async Task Initialize()
        {
            try
            {
                IsLoading = true;
                var serverCoreSettings = await GetInfoFromServerAsync();
                var moduleState = serverCoreSettings?.CoreParameters.ModuleState ?? ModuleState.NotFound;
                IsLoading = false;
                // Stays null unless the module reports Ready, which makes the mode text read as
                // not detected in that case.
                bool? isRoadMode = null;
                switch (moduleState)
                {
                    case ModuleState.LicenseFileOrUsbKeyNotFound:
                        IsErrorOccured = true;
                        PluginVersion = serverCoreSettings?.CoreParameters.ModuleInfo ?? "";
                        break;
                    case ModuleState.Ready:
                        IsErrorOccured = false;
                        isRoadMode = serverCoreSettings?.CoreParameters.IsRoadMode;
                        RecognitionSettingsVm.UpdateCountriesFromParser(serverCoreSettings);
                        PluginVersion = $"{WindowPluginSettings.Version} {serverCoreSettings?.CoreParameters.ModuleInfo}.";
                        break;
                    case ModuleState.NotFound:
                    default:
                        IsErrorOccured = true;
                        PluginVersion = $"{Messages.ModuleLightNotFoundMessage} {Messages.CheckServerMessage} {Messages.InstallMessage}";
                        break;
                }
                // Mode text is only meaningful when the module is usable, so every error state
                // clears it.
                if (!IsErrorOccured)
                {
                    PluginMode = $"{WindowPluginSettings.PluginMode}: {GetAutoMarshallModeAsString(isRoadMode)}";
                }
                else
                {
                    PluginMode = string.Empty;
                }
            }
            catch (System.Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "LPR Light: Failed to initialize module.");
            }
        }

        /// <summary>
        /// Maps the flag to text: null gives NotDetectedMode, true gives FastMode, and false gives
        /// ParkingMode.
        /// </summary>
        private static string GetAutoMarshallModeAsString(bool? isFastMode)
        {
            if (!isFastMode.HasValue)
            {
                return AutomarshalPluginSettings.NotDetectedMode;
            }
            return isFastMode.Value
            ? AutomarshalPluginSettings.FastMode
            : AutomarshalPluginSettings.ParkingMode;
        }

        /// <summary>
        /// Runs each time the barrier child reports a change in validity. It marks or unmarks
        /// BarrierSettingsVm on this view model, so this page's error state includes the child's.
        /// </summary>
        private void ValidateBarrierSettingsVm()
        {
            if (BarrierSettingsVm.AreAllPropertiesValid)
            {
                MarkPropertyValid(() => BarrierSettingsVm);
            }
            else
            {
                MarkPropertyInvalid(() => BarrierSettingsVm);
            }
        }

        /// <summary>
        /// Mirrors the parking-zone child's validity onto this view model in the same way as the
        /// barrier handler.
        /// </summary>
        private void ValidateParkingZonesSettingsVm()
        {
            if (ParkingZonesSettingsVm.AreAllPropertiesValid)
            {
                MarkPropertyValid(() => ParkingZonesSettingsVm);
            }
            else
            {
                MarkPropertyInvalid(() => ParkingZonesSettingsVm);
            }
        }

        /// <summary>
        /// Task.Run keeps the blocking host call off the calling thread. The `as` cast turns an
        /// unexpected reply type into null, and a thrown exception is logged and also returned as
        /// null.
        /// </summary>
        private async Task<ServerCoreSettings> GetInfoFromServerAsync()
        {
            try
            {
                return await Task.Run(() => _settingsHost.GetAdditionalInfoFromServer(null) as ServerCoreSettings);
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "LPR Light. Failed to fetch data from server.");
                return null;
            }
        }

        /// <summary>
        /// Re-raises the recognition child's import without arguments; the null-conditional call
        /// skips it when nothing is subscribed.
        /// </summary>
        private void AdditionalSettingsVmOnSettingsImported()
        {
            SettingsImported?.Invoke();
        }
    }
}
