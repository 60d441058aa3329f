/*
 * View model behind the thermal camera settings dialog. It holds the maximum face temperature and
 * the black body calibration as editable text, and writes parsed values into the BlackBodySettings
 * object the caller reads after OK. The setup command attaches a temperature receiver to the
 * channel's real-time stream and starts the camera's temperature analyst. It then waits, asks the
 * receiver to find the black body inside the entered area, stops the analyst, and shows the
 * detected hot spot, frame size and temperature. Decimal text is parsed with a dot, and commas
 * typed by the user are turned into dots first.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.CameraAnalytics;
using Gardalor.CameraAnalytics.Settings;
using Gardalor.CameraAnalytics.Temperature;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gardalor.XF;
using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabCameras.TabConnection.ThermalSettings
{
    [View(typeof(ThermalCameraSettingsControl))]
    internal class ThermalCameraSettingsControlVm : ViewModelWithOkCancelOptions
    {
        [InjectableField]
        private readonly IRtChannelsProvider _rtChannelsProvider;
        private readonly SecChannel _secChannel;
        /// <summary>
        /// Set when the stream starts and used to stop the same analyst afterwards. It stays null
        /// if the channel's camera service is not this provider type.
        /// </summary>
        private CameraBuiltInAnalystServiceProvider _cameraThermalAnalyticServiceProvider;

        public ThermalCameraSettingsControlVm(ThermalMeasurementSettings thermalMeasurementSettings, SecChannel secChannel) :
            base(Localization.Strings.FaceRecognitionPlugin.ThermalCapabilitiesSettings, "")
        {
            _secChannel = secChannel;
            // Shown with a dot as the decimal separator, e.g. 37.5, so it parses back the same way
            // when OK is pressed.
            CameraMaxFaceTemperatureDegreesCelsiusSetting = thermalMeasurementSettings.CameraMaxFaceTemperatureDegreesCelsiusSetting.ToString(CultureInfo.InvariantCulture).Replace(",", ".");

            SetupBlackBodySettingsCommand = new RelayCommand(SetupBlackBodySettingsAsync);

            var defaultBlackBodySettings = new BlackBodySettings();
            // Missing settings, or an expected temperature of exactly 0, mean no black body is
            // configured. In that case defaults are stored on the incoming settings and the
            // feature is shown as off.
            if (thermalMeasurementSettings.BlackBodySettings == null
                || thermalMeasurementSettings.BlackBodySettings.ExpectedBlackBodyTemperatureCelsius == 0)
            {
                thermalMeasurementSettings.BlackBodySettings = defaultBlackBodySettings;
                IsBlackBodySettingsEnabled = false;
            }
            else
            {
                IsBlackBodySettingsEnabled = true;
            }
            BlackBodyCoordinatesText = $"{thermalMeasurementSettings.BlackBodySettings.MaxHotSpotXCoordinate}; {thermalMeasurementSettings.BlackBodySettings.MaxHotSpotYCoordinate}";
            ExpectedBlackBodyTemperatureCelsius = thermalMeasurementSettings.BlackBodySettings.ExpectedBlackBodyTemperatureCelsius.ToString(CultureInfo.InvariantCulture);
            // The area text is "X, Y, Width, Height", the same order GetBlackBodyAreaSettings
            // parses.
            BlackBodyAreaSettings = $"{thermalMeasurementSettings.BlackBodySettings.BlackBodyAreaXCoordinate}, " +
                $"{thermalMeasurementSettings.BlackBodySettings.BlackBodyAreaYCoordinate}, " +
                $"{thermalMeasurementSettings.BlackBodySettings.BlackBodyAreaWidth}, " +
                $"{thermalMeasurementSettings.BlackBodySettings.BlackBodyAreaHeight}";
            // Assigned last, so from here on edits through the text properties land on the
            // incoming settings' black body object.
            BlackBodySettings = thermalMeasurementSettings.BlackBodySettings;
        }

        public ICommand SetupBlackBodySettingsCommand { get; }

        /// <summary>
        /// Read by the caller after OK. A successful setup run replaces it wholesale, and so does
        /// switching the feature off.
        /// </summary>
        public BlackBodySettings BlackBodySettings { get; private set; }

        /// <summary>
        /// Guards the setup command against re-entry while a run is in progress.
        /// </summary>
        public bool IsBlackBodySettingsLoading
        {
            get => NotifyPropertyGet(() => IsBlackBodySettingsLoading);
            private set => NotifyPropertySet(() => IsBlackBodySettingsLoading, value);
        }

        public string BlackBodyCoordinatesText
        {
            get => NotifyPropertyGet(() => BlackBodyCoordinatesText);
            private set => NotifyPropertySet(() => BlackBodyCoordinatesText, value);
        }
        public string BlackBodyTemperatureText
        {
            get => NotifyPropertyGet(() => BlackBodyTemperatureText);
            private set => NotifyPropertySet(() => BlackBodyTemperatureText, value);
        }

        public string ThermalFrameResolutionText
        {
            get => NotifyPropertyGet(() => ThermalFrameResolutionText);
            private set => NotifyPropertySet(() => ThermalFrameResolutionText, value);
        }

        public string BlackBodyAreaSettings
        {
            get => NotifyPropertyGet(() => BlackBodyAreaSettings);
            set
            {
                NotifyPropertySet(() => BlackBodyAreaSettings, value);

                // Each edit re-parses the whole text; a malformed value writes an all-zero area.
                var blackBodyAreaSettings = GetBlackBodyAreaSettings(value);
                BlackBodySettings.BlackBodyAreaXCoordinate = blackBodyAreaSettings.BlackBodyAreaXCoordinate;
                BlackBodySettings.BlackBodyAreaYCoordinate = blackBodyAreaSettings.BlackBodyAreaYCoordinate;
                BlackBodySettings.BlackBodyAreaHeight = blackBodyAreaSettings.BlackBodyAreaHeight;
                BlackBodySettings.BlackBodyAreaWidth = blackBodyAreaSettings.BlackBodyAreaWidth;
            }
        }

        public string ExpectedBlackBodyTemperatureCelsius
        {
            get => NotifyPropertyGet(() => ExpectedBlackBodyTemperatureCelsius);
            set
            {
                NotifyPropertySet(() => ExpectedBlackBodyTemperatureCelsius, value);
                // Parsed on every edit; text that does not parse stores 0.
                SetupExpectedBlackBodyTemperatureCelsius(value, BlackBodySettings);
            }
        }

        public string CameraMaxFaceTemperatureDegreesCelsiusSetting
        {
            get => NotifyPropertyGet(() => CameraMaxFaceTemperatureDegreesCelsiusSetting); 
            // Kept as text only; ThermalSettingsProvider parses it after OK.
            set => NotifyPropertySet(() => CameraMaxFaceTemperatureDegreesCelsiusSetting, value);
        }

        public bool IsBlackBodySettingsEnabled
        {
            get => NotifyPropertyGet(() => IsBlackBodySettingsEnabled);
            set
            {
                NotifyPropertySet(() => IsBlackBodySettingsEnabled, value);
                // Enabling keeps existing settings. Disabling, or enabling when none exist,
                // replaces them with a fresh default object and discards any detected values.
                if (value && BlackBodySettings != null) return;
                BlackBodySettings = new BlackBodySettings();
            }
        }

        private static void SetupExpectedBlackBodyTemperatureCelsius(string expectedBlackBodyTemperatureCelsius, BlackBodySettings blackBodySettings)
        {
            // Commas become dots before an invariant-culture parse, so "36,5" and "36.5" both give
            // 36.5. On failure TryParse leaves 0, and that 0 is stored.
            float.TryParse(expectedBlackBodyTemperatureCelsius.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var blackBodyTemperatureCelsius);
            blackBodySettings.ExpectedBlackBodyTemperatureCelsius = blackBodyTemperatureCelsius;
        }

        private static BlackBodyAreaSettings GetBlackBodyAreaSettings(string blackBodyAreaSettings)
        {
            // Returned for empty text, for a part count other than four, or when any part is not
            // an integer.
            var defaultBlackBodyAreaSettings = new BlackBodyAreaSettings(0, 0, 0, 0);

            try
            {
                if (string.IsNullOrEmpty(blackBodyAreaSettings)) return defaultBlackBodyAreaSettings;
                // Example: "10, 20, 30, 40" gives X 10, Y 20, width 30, height 40; int.Parse
                // accepts the spaces around each part.
                var settings = blackBodyAreaSettings.Split(',');
                if (settings.Length != 4) return defaultBlackBodyAreaSettings;
                var blackBodyAreaXCoordinate = int.Parse(settings[0]);
                var blackBodyAreaYCoordinate = int.Parse(settings[1]);
                var blackBodyAreaWidth = int.Parse(settings[2]);
                var blackBodyAreaHeight = int.Parse(settings[3]);

                return new BlackBodyAreaSettings(
                    blackBodyAreaXCoordinate,
                    blackBodyAreaYCoordinate,
                    blackBodyAreaWidth, 
                    blackBodyAreaHeight);
            }
            catch (Exception e)
            {
                return defaultBlackBodyAreaSettings;
            }
        }

        private async void SetupBlackBodySettingsAsync(object obj)
        {
            // Being async void, the method catches everything itself. A second invocation during a
            // run returns at once.
            if (IsBlackBodySettingsLoading) return;
            try
            {
                IsBlackBodySettingsLoading = true;
                var temperatureProcessor = GetRealFrameTemperatureProcessor();
                // The start step logs its own errors and returns, so detection is still attempted
                // when the stream could not be started.
                await StartCameraThermalStreamAsync(temperatureProcessor);

                // Parsed again from the current area text; an invalid text makes the search use
                // the all-zero area.
                var thermalAreaSettings = GetBlackBodyAreaSettings(BlackBodyAreaSettings);
                var blackBodyResultInfo = temperatureProcessor.DetectBlackBodyAndGetThermalInfo(
                    thermalAreaSettings.BlackBodyAreaXCoordinate,
                    thermalAreaSettings.BlackBodyAreaYCoordinate,
                    thermalAreaSettings.BlackBodyAreaWidth,
                    thermalAreaSettings.BlackBodyAreaHeight);

                // Copies the entered expected temperature into the detected settings, since those
                // settings replace BlackBodySettings below.
                SetupExpectedBlackBodyTemperatureCelsius(
                    ExpectedBlackBodyTemperatureCelsius.ToString(CultureInfo.InvariantCulture),
                    blackBodyResultInfo.BlackBodySettings);

                ThermalFrameResolutionText = $"{blackBodyResultInfo.ThermalFrameWidth} x {blackBodyResultInfo.ThermalFrameHeight}";
                BlackBodyCoordinatesText = $"{blackBodyResultInfo.BlackBodySettings.MaxHotSpotXCoordinate}; " +
                    $"{blackBodyResultInfo.BlackBodySettings.MaxHotSpotYCoordinate}";
                BlackBodyTemperatureText = $"{blackBodyResultInfo.BlackBodyTemperatureCelsius} °C";
                // Only reached when detection succeeded. On an error, the previous settings and
                // texts stay as they were.
                BlackBodySettings = blackBodyResultInfo.BlackBodySettings;
            }
            catch (Exception e)
            {
                XFProtocol.Log(e, "Error while SetupBlackBodySettings");
            }
            finally
            {
                // Runs on success and failure alike, so the analyst started for calibration is
                // stopped before the loading flag clears.
                StopCameraThermalStream();
                IsBlackBodySettingsLoading = false;
            }
        }

        private async Task StartCameraThermalStreamAsync(IFrameTemperatureReceiver realFrameTemperatureProcessor)
        {
            try
            {
                var rtChannel = _rtChannelsProvider.GetRealTimeCameraChannel(_secChannel.Id);
                // From here, this channel's thermal frames go to the new receiver, which the setup
                // command queries after the wait.
                rtChannel.FrameTemperatureReceiver = realFrameTemperatureProcessor;

                _cameraThermalAnalyticServiceProvider = rtChannel.CameraService as CameraBuiltInAnalystServiceProvider;
                _cameraThermalAnalyticServiceProvider?.StartCameraBuiltInAnalyst(CameraAnalystsConstants.TemperatureReceivingAnalystGuid);
                // A fixed five-second wait gives the receiver time to collect thermal frames
                // before detection runs.
                await Task.Delay(TimeSpan.FromSeconds(5));
            }
            catch (Exception e)
            {
                XFProtocol.Log(e, "Error while StartCameraThermalStream");
            }
        }

        private RealFrameTemperatureReceiver GetRealFrameTemperatureProcessor()
        {
            var thermalMeasurementSettings = _secChannel.GetTemperatureMeasurementSettings();
            return new RealFrameTemperatureReceiver(_secChannel.Name, thermalMeasurementSettings);
        }

        private void StopCameraThermalStream()
        {
            // With no provider captured, nothing is stopped.
            _cameraThermalAnalyticServiceProvider?.StopCameraBuiltInAnalyst(CameraAnalystsConstants.TemperatureReceivingAnalystGuid);
        }
    }
}
