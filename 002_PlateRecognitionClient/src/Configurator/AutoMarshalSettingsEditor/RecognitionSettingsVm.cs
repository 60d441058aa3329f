/*
 * Holds the editable recognition settings of one channel: the constructor copies each value out of
 * an AutoMarshalChannelSettings into notifying properties, and UpdateSettings later writes them
 * back into the caller's settings. Templates, plate size, search zone and additional settings are
 * edited through commands that open dialogs, and the templates and plate size dialogs are applied
 * only when OK was pressed, so Cancel leaves the properties untouched. The neural recognizer check
 * is rerun whenever the recognizer flag, the accepted templates or the country list changes. After
 * an import in the additional settings, UpdateSettings hands back the settings captured at
 * construction instead of the edited values.
 */
using Gardalor;
using Gardalor.Analysis;
using Gardalor.GUI;
using AutoVPRSPlugin.Util;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Client.Configurator.Common;
using PlateRecognition.Common.Settings.AutoMarshal;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    /// <summary>
    /// Модель представления для настроек распознавания
    /// </summary>
    internal class RecognitionSettingsVm : BaseViewModel
    {
        #region constructor
        /// <summary>
        /// Creates the additional settings model, whose import event is forwarded through
        /// RaiseSettingsImported, then loads every property from the given settings.
        /// </summary>
        public RecognitionSettingsVm(
            Guid channelId,
            IPluginClientToolSet toolSet,
            ISettingsHost settingsHost,
            AutoMarshalChannelSettings settings)
        {
            _channelId = channelId;
            _settingsHost = settingsHost;
            // The helper is bound to this channel's id and is handed only to the additional
            // settings model.
            var customSettingsHelper = new SettingsHelper(_channelId);
            _additionalSettingsVm = new AutoMarshalAdditionalSettingsVm(
                toolSet,
                settings,
                channelId,
                customSettingsHelper);
            _additionalSettingsVm.SettingsImported += RaiseSettingsImported;

            // Shared OK/Cancel presentation used by the templates and plate size dialogs; the
            // additional settings dialog builds its own Close-only options.
            _windowPresenterOptions = new WindowPresenterOptions(
                false,
                WindowBottomButtons.OkCancel);

            // Must be assigned before UseNnRecognizer below, because that setter calls
            // ValidateNnSupportedCountries, which enumerates
            // TemplatesSettingsVm.CountriesWithTemplates.
            TemplatesSettingsVm = new TemplatesSettingsVm(settings.CheckedCountries);
            MinPlateWidth = settings.MinPlateWidth;
            MinPlateHeight = settings.MinPlateHeight;
            MaxPlateWidth = settings.MaxPlateWidth;
            MaxPlateHeight = settings.MaxPlateHeight;
            // The search zone has no bound property; it lives only in this field and changes
            // solely through SetSearchZones.
            _recognitionArea = settings.RecognitionArea;
            UseNnDetector = settings.UseNnDetector;
            UseNnRecognizer = settings.UseNnRecognizer;
            // The Lower and Upper limits here and for the two counts below are read from the
            // settings, but UpdateSettings writes back only the values themselves, never these
            // limits.
            MinDecisionFramesLower = settings.MinDecisionFramesLower;
            MinDecisionFramesUpper = settings.MinDecisionFramesUpper;
            MinDecisionFrames = settings.MinDecisionFrames;
            UnrecognizedSymbolsMaxCountLower = settings.UnrecognizedSymbolsMaxCountLower;
            UnrecognizedSymbolsMaxCountUpper = settings.UnrecognizedSymbolsMaxCountUpper;
            UnrecognizedSymbolsMaxCount = settings.UnrecognizedSymbolsMaxCount;
            SuppressIdenticalDecisionTimeS = settings.SupressIdenticalDecisionTimeS;
            PluginUseDirection = settings.PluginUseDirection;
            Direction = settings.PluginMotionDirection;
            MinUnrecognizedFramesLower = settings.MinUnrecogDecisionFramesLower;
            MinUnrecognizedFramesUpper = settings.MinUnrecogDecisionFramesUpper;
            MinUnrecognizedFrames = settings.MinUnrecogDecisionFrames;
            PlateProbabilityMin = settings.PlateProbabilityMin;
            IsMotionDetectorEnabled = settings.IsMotionDetectorEnabled;

            SetTemplatesCommand = new RelayCommand(SetTemplates);
            SetPlateSizeCommand = new RelayCommand(SetPlateSize);
            SetSearchZonesCommand = new RelayCommand(SetSearchZones);
            OpenAdditionalSettingsCommand = new RelayCommand(OpenAdditionalSettings);
            // Kept so that UpdateSettings can hand these settings back after an import.
            _channelSettings = settings;
        }
        #endregion

        #region public events
        /// <summary>
        /// Raised whenever the additional settings model reports an import.
        /// </summary>
        public event Action SettingsImported;
        #endregion

        #region container injected fields
        /// <summary>
        /// Not assigned anywhere in this class, so it must be filled by injection before any
        /// command that shows a dialog runs.
        /// </summary>
        [InjectableField] private readonly IWindowPresenter _windowPresenter;
        #endregion

        #region public properties
        public uint PlateProbabilityMin
        {
            get => NotifyPropertyGet(() => PlateProbabilityMin);
            set => NotifyPropertySet(() => PlateProbabilityMin, value);
        }

        public int MinUnrecognizedFramesLower
        {
            get => NotifyPropertyGet(() => MinUnrecognizedFramesLower);
            set => NotifyPropertySet(() => MinUnrecognizedFramesLower, value);
        }

        public int MinUnrecognizedFramesUpper
        {
            get => NotifyPropertyGet(() => MinUnrecognizedFramesUpper);
            set => NotifyPropertySet(() => MinUnrecognizedFramesUpper, value);
        }

        public bool PluginUseDirection
        {
            get => NotifyPropertyGet(() => PluginUseDirection);
            set => NotifyPropertySet(() => PluginUseDirection, value);
        }

        /// <summary>
        /// Минимальная ширина номера (в долях)
        /// </summary>
        public double MinPlateWidth
        {
            get => NotifyPropertyGet(() => MinPlateWidth);
            set => NotifyPropertySet(() => MinPlateWidth, value);
        }

        /// <summary>
        /// Минимальная высота номера (в долях)
        /// </summary>
        public double MinPlateHeight
        {
            get => NotifyPropertyGet(() => MinPlateHeight);
            set => NotifyPropertySet(() => MinPlateHeight, value);
        }

        /// <summary>
        /// Максимальная ширина номера (в долях)
        /// </summary>
        public double MaxPlateWidth
        {
            get => NotifyPropertyGet(() => MaxPlateWidth);
            set => NotifyPropertySet(() => MaxPlateWidth, value);
        }

        /// <summary>
        /// Максимальная высота номера (в долях)
        /// </summary>
        public double MaxPlateHeight
        {
            get => NotifyPropertyGet(() => MaxPlateHeight);
            set => NotifyPropertySet(() => MaxPlateHeight, value);
        }

        public bool UseNnDetector
        {
            get => NotifyPropertyGet(() => UseNnDetector);
            set => NotifyPropertySet(() => UseNnDetector, value);
        }

        /// <summary>
        /// Setting this revalidates the country selection, so turning the neural recognizer on
        /// while an unsupported country is selected marks this property invalid.
        /// </summary>
        public bool UseNnRecognizer
        {
            get => NotifyPropertyGet(() => UseNnRecognizer);
            set
            {
                NotifyPropertySet(() => UseNnRecognizer, value);
                ValidateNnSupportedCountries();
            }
        }

        public int MinDecisionFramesLower
        {
            get => NotifyPropertyGet(() => MinDecisionFramesLower);
            set => NotifyPropertySet(() => MinDecisionFramesLower, value);
        }

        public int MinDecisionFramesUpper
        {
            get => NotifyPropertyGet(() => MinDecisionFramesUpper);
            set => NotifyPropertySet(() => MinDecisionFramesUpper, value);
        }

        public int MinDecisionFrames
        {
            get => NotifyPropertyGet(() => MinDecisionFrames);
            set => NotifyPropertySet(() => MinDecisionFrames, value);
        }

        public int UnrecognizedSymbolsMaxCountLower
        {
            get => NotifyPropertyGet(() => UnrecognizedSymbolsMaxCountLower);
            set => NotifyPropertySet(() => UnrecognizedSymbolsMaxCountLower, value);
        }

        public int UnrecognizedSymbolsMaxCountUpper
        {
            get => NotifyPropertyGet(() => UnrecognizedSymbolsMaxCountUpper);
            set => NotifyPropertySet(() => UnrecognizedSymbolsMaxCountUpper, value);
        }

        public int UnrecognizedSymbolsMaxCount
        {
            get => NotifyPropertyGet(() => UnrecognizedSymbolsMaxCount);
            set => NotifyPropertySet(() => UnrecognizedSymbolsMaxCount, value);
        }

        public int SuppressIdenticalDecisionTimeS
        {
            get => NotifyPropertyGet(() => SuppressIdenticalDecisionTimeS);
            set => NotifyPropertySet(() => SuppressIdenticalDecisionTimeS, value);
        }

        public int MinUnrecognizedFrames
        {
            get => NotifyPropertyGet(() => MinUnrecognizedFrames);
            set => NotifyPropertySet(() => MinUnrecognizedFrames, value);
        }

        public VodiMotiondir Direction
        {
            get => NotifyPropertyGet(() => Direction);
            set => NotifyPropertySet(() => Direction, value);
        }

        public TemplatesSettingsVm TemplatesSettingsVm
        {
            get => NotifyPropertyGet(() => TemplatesSettingsVm);
            private set => NotifyPropertySet(() => TemplatesSettingsVm, value);
        }

        public bool IsMotionDetectorEnabled
        {
            get => NotifyPropertyGet(() => IsMotionDetectorEnabled);
            set => NotifyPropertySet(() => IsMotionDetectorEnabled, value);
        }

        public ICommand SetTemplatesCommand { get; }
        public ICommand SetPlateSizeCommand { get; }
        public ICommand SetSearchZonesCommand { get; }
        public ICommand OpenAdditionalSettingsCommand { get; }
        #endregion

        #region public functions
        /// <summary>
        /// Задать новые значения настроек
        /// </summary>
        public void UpdateSettings(ref AutoMarshalChannelSettings settings)
        {
            // Passed by ref so the whole settings value can be replaced: after an import the edits
            // made in this dialog are dropped and the caller receives the settings stored at
            // construction.
            if (_additionalSettingsVm.IsSettingsImported)
            {
                settings = _channelSettings;
                return;
            }

            // Countries come from whatever TemplatesSettingsVm holds now, that is, the last
            // templates accepted with OK or the ones loaded at construction.
            settings.CheckedCountries = TemplatesSettingsVm.GetCheckedCountriesWithTemplates();
            settings.MinPlateWidth = MinPlateWidth;
            settings.MinPlateHeight = MinPlateHeight;
            settings.MaxPlateWidth = MaxPlateWidth;
            settings.MaxPlateHeight = MaxPlateHeight;
            settings.RecognitionArea = _recognitionArea;
            settings.UseNnDetector = UseNnDetector;
            settings.UseNnRecognizer = UseNnRecognizer;
            settings.MinDecisionFrames = MinDecisionFrames;
            settings.UnrecognizedSymbolsMaxCount = UnrecognizedSymbolsMaxCount;
            settings.SupressIdenticalDecisionTimeS = SuppressIdenticalDecisionTimeS;
            settings.PluginUseDirection = PluginUseDirection;
            settings.PluginMotionDirection = Direction;
            settings.MinUnrecogDecisionFrames = MinUnrecognizedFrames;
            settings.PlateProbabilityMin = PlateProbabilityMin;
            settings.IsMotionDetectorEnabled = IsMotionDetectorEnabled;
        }

        public void UpdateCountriesFromParser(ServerCoreSettings receivedSettings)
        {
            // A null receivedSettings gives the parser a null country list and also stores null as
            // CoreSettings of the additional settings model.
            var parser = new ClientCountryParser(receivedSettings?.CoreParameters.AvailableCountries);
            TemplatesSettingsVm.UpdateCountriesFromParser(parser);
            _additionalSettingsVm.CoreSettings = receivedSettings;
            // The country list was just refreshed, so the neural recognizer check is rerun against
            // it.
            ValidateNnSupportedCountries();

            // TemplatesSettingsVm was updated in place rather than replaced, so its setter never
            // fired and the change has to be announced explicitly.
            OnPropertyChanged(nameof(TemplatesSettingsVm));
        }
        #endregion

        #region private functions
        /// <summary>
        /// Задать шаблоны для распознававния
        /// </summary>
        private void SetTemplates(object o)
        {
            // The dialog edits a copy, so pressing Cancel leaves the current templates as they
            // were.
            var templatesSettings = TemplatesSettingsVm.Copy();
            _windowPresenter.ShowOkCancel(templatesSettings, _windowPresenterOptions);

            if (!templatesSettings.IsOkPressed)
                return;

            // Accepting replaces the whole templates model, and the new selection may include
            // countries the neural recognizer does not support.
            TemplatesSettingsVm = templatesSettings;
            ValidateNnSupportedCountries();
        }

        /// <summary>
        /// Задать допустимый размер номера
        /// </summary>
        private void SetPlateSize(object o)
        {
            // The editor takes rectangles; only their sizes come from the settings, while the
            // origins 0.1 and 0.5 are fixed and never read back. For MinPlateWidth 0.05 and
            // MinPlateHeight 0.02 the minimum rectangle is (0.1, 0.1, 0.05, 0.02).
            var min = new Rect(0.1, 0.1, MinPlateWidth, MinPlateHeight);
            var max = new Rect(0.5, 0.5, MaxPlateWidth, MaxPlateHeight);
            var minMaxEditor = new MinMaxSizeEditorVm(_channelId, min, max);
            _windowPresenter.ShowOkCancel(minMaxEditor, _windowPresenterOptions);

            if (!minMaxEditor.IsOkPressed)
                return;

            // Only the widths and heights of the edited rectangles are kept, as fractions like the
            // properties they replace.
            MinPlateWidth = minMaxEditor.RelativeRectMin.Width;
            MaxPlateWidth = minMaxEditor.RelativeRectMax.Width;
            MinPlateHeight = minMaxEditor.RelativeRectMin.Height;
            MaxPlateHeight = minMaxEditor.RelativeRectMax.Height;
        }

        private void RaiseSettingsImported()
        {
            // Does nothing when no one has subscribed.
            SettingsImported?.Invoke();
        }

        private void OpenAdditionalSettings(object o)
        {
            // Close-only buttons, and the additional settings model is shown itself rather than a
            // copy, unlike the templates and plate size dialogs.
            var windowOptions = new WindowPresenterOptions(
                false,
                WindowBottomButtons.CloseOnly);

            _windowPresenter.ShowOkCancel(_additionalSettingsVm, windowOptions);
        }

        private void SetSearchZones(object o)
        {
            var searchZoneSetWindow = new SizeSetterWindow
            {
                Title = WindowPluginSettings.TitleZones,
                CloseDialogName = PAZoneEditor.Zones,
                HelpText = PAZoneEditor.TbPAZone,
                IsNeedShowRectValues = false
            };

            // Frames from the settings host are delivered to the zone window, which starts from
            // the current recognition area.
            _settingsHost.SetFramesHandler(searchZoneSetWindow.OnNewFrameCame);
            searchZoneSetWindow.Value = _recognitionArea;
            // ShowDialog returns a nullable bool; only an explicit true applies the new zone,
            // while false or null keeps the old one.
            var result = searchZoneSetWindow.ShowDialog();

            if (result.HasValue && result.Value)
            {
                // Each coordinate is capped at 1 and rounded to two decimals, for example an X of
                // 0.4567 becomes 0.46 and a width of 1.237 becomes 1.
                var x = Math.Round(Math.Min(searchZoneSetWindow.Value.X, 1), 2);
                var y = Math.Round(Math.Min(searchZoneSetWindow.Value.Y, 1), 2);
                var width = Math.Round(Math.Min(searchZoneSetWindow.Value.Width, 1), 2);
                var height = Math.Round(Math.Min(searchZoneSetWindow.Value.Height, 1), 2);

                _recognitionArea = new Rect(x, y, width, height);
            }
        }

        /// <summary>
        /// Marks UseNnRecognizer invalid when the recognizer is on and at least one selected
        /// country fails NeuralNetSupportedCountries.IsCountrySupported, stopping at the first such
        /// country; with the recognizer off the property is always marked valid.
        /// NotSupportedNnCountriesToStringConverter applies the same test to produce a country
        /// name.
        /// </summary>
        private void ValidateNnSupportedCountries()
        {
            if (UseNnRecognizer)
                foreach (var countryWithTemplate in TemplatesSettingsVm.CountriesWithTemplates)
                    if (countryWithTemplate.IsSelected &&
                        !NeuralNetSupportedCountries.IsCountrySupported(countryWithTemplate.Country.Id))
                    {
                        MarkPropertyInvalid(() => UseNnRecognizer);
                        return;
                    }

            MarkPropertyValid(() => UseNnRecognizer);
        }
        #endregion

        #region private fields
        private readonly WindowPresenterOptions _windowPresenterOptions;
        private readonly Guid _channelId;
        /// <summary>
        /// Fraction-based search zone; SetSearchZones caps and rounds it before storing.
        /// </summary>
        private Rect _recognitionArea;
        private readonly ISettingsHost _settingsHost;
        /// <summary>
        /// One instance for the lifetime of this model; its IsSettingsImported flag decides what
        /// UpdateSettings returns.
        /// </summary>
        private readonly AutoMarshalAdditionalSettingsVm _additionalSettingsVm;
        private readonly AutoMarshalChannelSettings _channelSettings;
        #endregion
    }
}
