/*
 * Backs the plugin settings window for one channel. It builds the database, recognition, barrier
 * and parking-zone view models from the given settings and relays validity and import events from
 * them. Initialize fetches server data off the UI thread and, depending on whether the SDK is
 * installed and a key is loaded, shows either version and mode text or an error message in
 * PluginVersion. When a key is loaded, it also feeds country data to the recognition view model.
 * GetGeneralSettings and GetChannelSettings rebuild settings from defaults by letting each sub
 * view model write into them, and CheckSettings decides whether saving may go ahead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Analysis;
using AutoVPRSPlugin;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings;
using PlateRecognition.Client.Configurator.Common;
using PlateRecognition.Client.Configurator.Common.ParkingZones;
using PlateRecognition.Common;
using PlateRecognition.Settings.Vit.Validatiors;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    class VitSettingsVm : BaseViewModel
    {
        /// <summary>
        /// This field is not set in the constructor; the InjectableField attribute marks it for
        /// injection, and CheckSettings uses it for messages and confirmation.
        /// </summary>
        [InjectableField]
        private readonly IUserInteractiveService _userInteractiveService;

        private readonly ISettingsHost _settingsHost;
        private readonly VitPlateRecognitionSettingsValidator _plateRecognitionSettingsValidator;

        public event Action SettingsImported;

        public VitSettingsVm(ISettingsHost settingsHost, Guid channelId, IPluginClientToolSet toolSet, GeneralSettings generalSettings, ChannelSettings channelSettings)
        {
            _settingsHost = settingsHost;
            _plateRecognitionSettingsValidator = new VitPlateRecognitionSettingsValidator();

            DataBaseSettingsVm = new DataBaseSettingsVm(channelId, toolSet, generalSettings, channelSettings, settingsHost);

            RecognitionSettingsVm = new RecognitionSettingsVm(settingsHost, channelId, toolSet, channelSettings);

            BarrierSettingsVm = new BarrierSettingsVm(channelSettings);
            // Validity changes of the barrier and parking-zone view models are mirrored onto this
            // view model's matching properties.
            BarrierSettingsVm.AreAllPropertiesValidChanged += ValidateBarrierSettingsVm;

            var sdkModuleInfo = settingsHost.GetChannelSettingsInfo().HostSettings;
            // Parsed from a fixed string and passed, together with the host settings, to the
            // parking-zone view model.
            var sdkModuleGuid = Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9");
            ParkingZonesSettingsVm = new ParkingZonesSettingsVm(generalSettings.ParkingZones, sdkModuleInfo, sdkModuleGuid, generalSettings, toolSet.ConfigReader);
            ParkingZonesSettingsVm.AreAllPropertiesValidChanged += ValidateParkingZonesSettingsVm;

            // Imports reported by the recognition view model are forwarded unchanged through
            // SettingsImported.
            RecognitionSettingsVm.SettingsImported += OnRecognitionSettingsVmSettingsImported;
        }

        #region Properties

        public string PluginVersion
        {
            get { return NotifyPropertyGet(() => PluginVersion); }
            set { NotifyPropertySet(() => PluginVersion, value); }
        }

        public bool IsErrorOccured
        {
            get { return NotifyPropertyGet(() => IsErrorOccured); }
            set { NotifyPropertySet(() => IsErrorOccured, value); }
        }

        public bool IsLoading
        {
            get { return NotifyPropertyGet(() => IsLoading); }
            set { NotifyPropertySet(() => IsLoading, value); }
        }

        public string PluginMode
        {
            get { return NotifyPropertyGet(() => PluginMode); }
            set { NotifyPropertySet(() => PluginMode, value); }
        }

        public DataBaseSettingsVm DataBaseSettingsVm
        {
            get { return NotifyPropertyGet(() => DataBaseSettingsVm); }
            set { NotifyPropertySet(() => DataBaseSettingsVm, value); }
        }

        public RecognitionSettingsVm RecognitionSettingsVm
        {
            get { return NotifyPropertyGet(() => RecognitionSettingsVm); }
            set { NotifyPropertySet(() => RecognitionSettingsVm, value); }
        }

        public BarrierSettingsVm BarrierSettingsVm
        {
            get { return NotifyPropertyGet(() => BarrierSettingsVm); }
            set { NotifyPropertySet(() => BarrierSettingsVm, value); }
        }

        public ParkingZonesSettingsVm ParkingZonesSettingsVm
        {
            get { return NotifyPropertyGet(() => ParkingZonesSettingsVm); }
            set { NotifyPropertySet(() => ParkingZonesSettingsVm, value); }
        }

        #endregion

        public GeneralSettings GetGeneralSettings()
        {
            // Because this starts from defaults, any field not written by the sub view models
            // holds its default value, not the value passed to the constructor.
            GeneralSettings generalSettings = GeneralSettings.GetDefaultSettings();
            DataBaseSettingsVm.UpdateGeneralSettings(generalSettings);
            ParkingZonesSettingsVm.UpdateGeneralSettings(generalSettings);
            return generalSettings;
        }

        public ChannelSettings GetChannelSettings()
        {
            ChannelSettings channelSettings = ChannelSettings.GetDefaultSettings();
            DataBaseSettingsVm.UpdateChannelSettings(channelSettings);
            // Passed by ref, so RecognitionSettingsVm may replace the instance; the barrier update
            // and SetAssignedSettings then act on whatever instance it leaves.
            RecognitionSettingsVm.UpdateSettings(ref channelSettings);
            BarrierSettingsVm.UpdateSettings(channelSettings);
            string missed;
            // The required-field result and the list of missing fields are stored in the settings
            // themselves, so saving with gaps still records them.
            bool isSdkValid = CheckRequiredSettings(out missed);
            channelSettings.SetAssignedSettings(true, isSdkValid, missed);
            return channelSettings;
        }

        public async Task Initialize()
        {
            try
            {
                IsLoading = true;

                // GetInfoFromServerAsync returns null on failure, which leads to the not-found
                // message below.
                var settingsTranslationOutput = await GetInfoFromServerAsync();
                SettingsWithAllowedCountries settings = settingsTranslationOutput?.Settings;
                ChannelSettings channelSettings = settings?.ChannelSettings;

                // Loading ends before any branch is taken, so each early return below leaves
                // IsLoading false.
                IsLoading = false;
                IsErrorOccured = false;

                if (settings == null)
                {
                    IsErrorOccured = true;
                    PluginVersion = Strings.AutoVPRSPlugin.Messages.ModuleCompleteNotFoundMessage + " " +
                                    Strings.AutoVPRSPlugin.Messages.CheckServerMessage + " " +
                                    Strings.AutoVPRSPlugin.Messages.InstallMessage;

                    return;
                }

                // A missing SDK shows the same message as missing settings.
                if (!settingsTranslationOutput.IsInstalledSdk)
                {
                    IsErrorOccured = true;
                    PluginVersion = Strings.AutoVPRSPlugin.Messages.ModuleCompleteNotFoundMessage + " " +
                                    Strings.AutoVPRSPlugin.Messages.CheckServerMessage + " " +
                                    Strings.AutoVPRSPlugin.Messages.InstallMessage;

                    return;
                }

                // PluginVersion carries either the version line or an error text, and
                // IsErrorOccured tells the view which of the two it holds.
                if (settingsTranslationOutput.IsLoadedKey)
                {
                    // Without general settings the version is empty, so the text becomes the label
                    // followed by a space and a period.
                    string version = settings.GeneralSettings != null ? settings.GeneralSettings.Version : "";
                    PluginVersion = Strings.AutoVPRSPlugin.WindowPluginSettings.Version + " " + version + ".";

                    string fastMode;
                    // ModuleEnableFastMode is a nullable flag: null shows the no-key text,
                    // otherwise the enabled or disabled text is shown.
                    if (channelSettings.ModuleEnableFastMode == null)
                    {
                        fastMode = Strings.AutoVPRSPlugin.WindowPluginSettings.NoKey;
                    }
                    else
                    {
                        fastMode = (bool) channelSettings.ModuleEnableFastMode
                            ? Strings.AutoVPRSPlugin.WindowPluginSettings.EnableFastMode
                            : Strings.AutoVPRSPlugin.WindowPluginSettings.DisableFastMode;
                    }

                    string pluginMode = Strings.AutoVPRSPlugin.WindowPluginSettings.PluginMode;
                    PluginMode = pluginMode + ": " + fastMode + " ";
                    // Country data reaches the recognition view model only when a key is loaded.
                    RecognitionSettingsVm.UpdateCountriesFromParser(settings);
                }
                else
                {
                    IsErrorOccured = true;
                    PluginVersion = Strings.AutoVPRSPlugin.WindowPluginSettings.NoKey + " " +
                                    Strings.AutoVPRSPlugin.WindowPluginSettings.NoKeyMessage1 + " " +
                                    Strings.AutoVPRSPlugin.WindowPluginSettings.NoKeyMessage2;
                }
            }
            catch (Exception ex)
            {
                // Any exception here is logged and then shown to the user as the not-found
                // message.
                PlateRecognitionCommon.Logger.LogException(ex, "LPR (Complete). Failed to initialize module.");
                IsErrorOccured = true;
                PluginVersion = Strings.AutoVPRSPlugin.Messages.ModuleCompleteNotFoundMessage + " " +
                                Strings.AutoVPRSPlugin.Messages.CheckServerMessage + " " +
                                Strings.AutoVPRSPlugin.Messages.InstallMessage;
            }
        }

        public bool CheckSettings()
        {
            // An invalid DbId blocks saving outright and shows only an information message.
            if (!_plateRecognitionSettingsValidator.ValidateDbId(DataBaseSettingsVm.DbId))
            {
                _userInteractiveService.ShowInfo(Localization.Strings.FaceRecognitionPlugin.SettingsWindow.DbIdInvalidMessage);
                return false;
            }

            if (CheckRequiredSettings(out string missed))
                return true;

            // Missing required fields do not block saving on their own; the user's answer to the
            // confirmation decides. The missed text already ends with a period at this point.
            return _userInteractiveService.GetUserConfirmation(Strings.AutoVPRSPlugin.WindowPluginSettings.ObligatorySettingsNotSet + missed +
                                                               Environment.NewLine + Strings.AutoVPRSPlugin.WindowPluginSettings.DoYouWantSave, null);
        }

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

        private bool CheckRequiredSettings(out string missed)
        {
            bool valid = true;
            missed = string.Empty;

            // There are four checks: minimum plate width, maximum plate width, at least one
            // analysis zone, and at least one checked country. Each failed check appends its label
            // followed by a comma and a space.
            if (ChannelSettings.MinWidthMissed(RecognitionSettingsVm.PlateMinWidth))
            {
                missed += Strings.AutoVPRSPlugin.WindowPluginSettings.MinSize + ", ";
                valid = false;
            }

            if (ChannelSettings.MaxWidthMissed(RecognitionSettingsVm.PlateMaxWidth))
            {
                missed += Strings.AutoVPRSPlugin.WindowPluginSettings.MaxSize + ", ";
                valid = false;
            }

            if (RecognitionSettingsVm.FrameAnalysisZones == null ||
                RecognitionSettingsVm.FrameAnalysisZones.Count == 0)
            {
                missed += Strings.AutoVPRSPlugin.WindowPluginSettings.RecognitionZones + ", ";
                valid = false;
            }

            // A selected country counts here even with no templates checked, since
            // GetCheckedCountriesWithTemplates includes it.
            if (RecognitionSettingsVm.TemplatesSettingsVm == null || RecognitionSettingsVm.TemplatesSettingsVm.GetCheckedCountriesWithTemplates().Count == 0)
            {
                missed += Strings.AutoVPRSPlugin.WindowPluginSettings.Country + ", ";
                valid = false;
            }

            // Each entry ends with a comma and a space, so the trailing pair is replaced by a
            // period: "A, B, " becomes "A, B.". When nothing is missed, the string stays empty.
            if (!string.IsNullOrEmpty(missed) && missed[missed.Length-2] == ',')
            {
                missed = missed.Remove(missed.Length - 2, 2);
                missed += ".";
            }

            return valid;
        }

        private async Task<Settings.Vit.Settings.SettingsTranslationOutput> GetInfoFromServerAsync()
        {
            try
            {
                // Runs the host call on a thread-pool task; the as cast yields null if the result
                // is of another type.
                return await Task.Run(() => _settingsHost.GetAdditionalInfoFromServer(null) as Settings.Vit.Settings.SettingsTranslationOutput);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a null result instead of being propagated
                // to the caller.
                PlateRecognitionCommon.Logger.LogException(ex, "LPR Complete. Failed to fetch settings from server.");
            }

            return null;
        }

        private void OnRecognitionSettingsVmSettingsImported()
        {
            SettingsImported?.Invoke();
        }
    }
}
