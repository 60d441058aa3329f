namespace Configurator.TabCameras.TabMotionDetection
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Gardalor;
    using Gardalor.Config;
    using Gardalor.GUI;
    using Configurator.Common;
    using Configurator.MainMenu;
    using Configurator.TabCameras.CommonConfigLogic;
    using Configurator.TabCameras.TabConnection;
    using GUISDK.GuiEngine;
    using GUISDK.Helpers;
    using GUISDK.Validators;
    using Localization.Strings.Configurator;

    /// <summary>
    /// класс вью-модели вкладки "Настройки детекции движения" для окна редактирования настроек группы камер и окна редактирования одной выбранной камеры
    /// </summary>
    internal class MotionDetectionSettingsVm : BaseViewModel, IValidationResultProvider
    {
        #region Fields

        /// <summary>
        /// презентер окна, для показа модального диалога отображения зон и размеров
        /// </summary>
        private readonly IWindowPresenter _windowPresenter;

        /// <summary>
        /// Реализация ICameraStreamsSettingsEditor
        /// </summary>
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;

        /// <summary>
        /// Провайдер настроек часового пояса
        /// </summary>
        [InjectableField]
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор вью-модели
        /// </summary>
        /// <param name="deviceInfoProvider">провайдер данных о группе устройств</param>
        /// <param name="channelMotionDetectionSettings">Настройки детекции движения камеры</param>
        /// <param name="cameraStreamsSettingsEditor">Реализация ICameraStreamsSettingsEditor</param>
        /// <param name="channelsConfigReader">Читатель конфигурации каналов</param>
        /// <param name="windowPresenter">Презентер для показа модальных окон</param>
        /// <param name="basicCameraSettingsVm">Вью-модель вкладки базовых настроек камер</param>
        /// <param name="frameDecodingService">Сервис декодирования кадров</param>
        /// <param name="accessRightProvider">Поставщик информации о правах доступа</param>
        public MotionDetectionSettingsVm(
            IDeviceInfoProvider deviceInfoProvider,
            IChannelMotionDetectionSettings channelMotionDetectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IChannelsConfigReader channelsConfigReader,
            IWindowPresenter windowPresenter,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IFrameDecodingService frameDecodingService,
            IAccessRightProvider accessRightProvider)
        {
            _windowPresenter = windowPresenter;
            ChannelMotionDetectionSettings = channelMotionDetectionSettings;
            ChannelsConfigReader = channelsConfigReader;
            FrameDecodingService = frameDecodingService;

            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _cameraStreamsSettingsEditor.AnalyseStreamTypeChanged += AnalyseStreamsChanged;

            BasicCameraSettingsVm = basicCameraSettingsVm;
            BasicCameraSettingsVm.BasicCameraSettingsChanged += OnBasicCameraSettingsChanged;
            // The validation view-model must exist before FillSettingsFromSecChannel runs, because
            // the property setters it triggers call the validator's update methods.
            MotionDetectionSettingsValidationVm = new MotionDetectionSettingsValidationVm(
                channelMotionDetectionSettings,
                cameraStreamsSettingsEditor,
                basicCameraSettingsVm);
            MotionDetectionSettingsValidationVm.ValidationResultChanged +=
                MotionDetectionSettingsValidationVmOnValidationResultChanged;

            AnalyseStreamType = _cameraStreamsSettingsEditor.AnalyseStreamType;

            // DevTypeId для вью-модели BasicCameraSettingsVm равен нулевому Guid
            if (channelMotionDetectionSettings.ChannelGeneralSettings.DevTypeId == Guid.Empty)
            {
                // Returning here leaves the settings unloaded, SetZonesAndSizesCommand null and
                // AreEditingSettingsAvailable false.
                DeviceSupportsMotionDetection = false;
                return;
            }

            FillSettingsFromSecChannel(deviceInfoProvider);

            // This runs after loading so the frequency validator checks the values just read from
            // the channel.
            MotionDetectionSettingsValidationVm.UpdateDetectFrequencyValidationObject();

            SetZonesAndSizesCommand = new RelayCommand(SetZonesAndSizes);

            var id = channelMotionDetectionSettings.ChannelGeneralSettings.Id;
            // The right to edit is checked per channel, using the channel id.
            AreEditingSettingsAvailable = accessRightProvider.CanCurrentUserModifyChannelSettings(id);
        }

        #endregion

        #region Events

        /// <summary>
        /// Событие, инициирующее смену настроек для группы, если какой-нибудь из чекбоксов, отвечающих за детекцию изменен
        /// </summary>
        public event Action SettingsForAnalyzeChanged;

        /// <summary>
        /// Событие изменения результатов валидации
        /// </summary>
        public event Action ValidationResultChanged;

        /// <summary>
        ///  Событие, запрашивающее смену вкладки в окне редактирования камер
        /// </summary>
        public event Action<Guid> ConfigureCameraStreamsExecuted;

        #endregion

        #region Commands

        /// <summary>
        /// Команда открытие вкладки с настройками потоков
        /// </summary>
        public RelayCommand ConfigureCameraStreamsCommand
            => new RelayCommand(OnConfigureCameraStreamsExecute);

        #endregion

        #region Properties

        /// <summary>
        /// Настройки детекторов движения камеры
        /// </summary>
        public IChannelMotionDetectionSettings ChannelMotionDetectionSettings { get; }

        /// <summary>
        /// Расшифровщик кадров
        /// </summary>
        public IFrameDecodingService FrameDecodingService { get; }

        /// <summary>
        /// Вью-модель настроек камеры выбранных в дереве объектов
        /// </summary>
        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        /// <summary>
        /// Ссылка на провайдер настроек часового пояса
        /// </summary>
        public ITimeZoneSettingsProvider TimeZoneSettingsProvider => _timeZoneSettingsProvider;

        public StreamTypes? AnalyseStreamType
        {
            get { return NotifyPropertyGet(() => AnalyseStreamType); }
            set
            {
                // This guard stops a repeated notification of the same stream type from raising
                // SettingsForAnalyzeChanged again and re-evaluating I-frame availability.
                if (AnalyseStreamType == value)
                {
                    return;
                }

                NotifyPropertySet(() => AnalyseStreamType, value);
                // The I-frame option depends on the analysed stream. If it is no longer allowed,
                // the UseOnlyIFrameIsEnabled setter clears the option.
                UseOnlyIFrameIsEnabled = ChannelMotionDetectionSettings.IsUsingOnlyIFrameEnabled();
                SettingsForAnalyzeChanged?.Invoke();
            }
        }

        /// <summary>
        /// Флаг разрешения доступа к опции "Использовать только I-кадры"
        /// </summary>
        public bool UseOnlyIFrameIsEnabled
        {
            get { return NotifyPropertyGet(() => UseOnlyIFrameIsEnabled); }
            set
            {
                NotifyPropertySet(() => UseOnlyIFrameIsEnabled, value);
                // The previous value is captured before it is cleared. If I-frame mode was active,
                // selection falls back to the optimized frequency, so one of the three analysis
                // modes stays chosen.
                var isActive = UseOnlyIFrame;
                if (!value)
                {
                    UseOnlyIFrame = false;
                    if (isActive == true)
                    {
                        UseOptimizeFrequency = true;
                    }
                }
            }
        }

        /// <summary>
        /// Количество тактов анализа (сколько раз за один цикл осуществлять проверку наличия движения в кадре)
        /// </summary>
        public int? AnalyzeTemp
        {
            get { return NotifyPropertyGet(() => AnalyzeTemp); }
            set
            {
                NotifyPropertySet(() => AnalyzeTemp, value);
                ChannelMotionDetectionSettings.AnalyzeTemp = value;
                MotionDetectionSettingsValidationVm.UpdateAnalyseTempValidationObject();
            }
        }

        /// <summary>
        /// Команда для открытия окна "Зоны и размеры" для выбранной вкладки окна редактирования камер
        /// </summary>
        public ICommand SetZonesAndSizesCommand
        {
            get { return NotifyPropertyGet(() => SetZonesAndSizesCommand); }
            set { NotifyPropertySet(() => SetZonesAndSizesCommand, value); }
        }

        /// <summary>
        /// Флаг, определяющий, происхдит ли анализ всех I-кадров (true) или кадров,
        /// полученных с частотой кадров потока (false)
        /// </summary>
        public bool? UseOnlyIFrame
        {
            get { return NotifyPropertyGet(() => UseOnlyIFrame); }
            set
            {
                NotifyPropertySet(() => UseOnlyIFrame, value);
                ChannelMotionDetectionSettings.IsUsingOnlyIFrameActive = value;
                // Choosing I-frames clears DetectFps. That setter's false branch turns the
                // optimized flag on and the analyze-tempo flag off. A null value from a mixed
                // group leaves the other modes untouched.
                if (value == true)
                {
                    DetectFps = false;
                    MotionDetectionSettingsValidationVm.UpdateDetectFrequencyValidationObject();
                }
            }
        }

        /// <summary>
        /// Детектировать движения с фреймрейтом камеры
        /// </summary>
        public bool? DetectFps
        {
            get { return NotifyPropertyGet(() => DetectFps); }
            set
            {
                NotifyPropertySet(() => DetectFps, value);
                // The two model flags are always written as opposites. Null, meaning mixed values
                // in a group, leaves both as stored.
                if (value == true)
                {
                    ChannelMotionDetectionSettings.IsAnalyzeTempActive = true;
                    ChannelMotionDetectionSettings.IsUsingOptimizedAnalyzeTempActive = false;
                    // Assigning false to UseOnlyIFrame does not call back into DetectFps, so the
                    // modes do not recurse.
                    UseOnlyIFrame = false;
                }
                else if (value == false)
                {
                    ChannelMotionDetectionSettings.IsAnalyzeTempActive = false;
                    ChannelMotionDetectionSettings.IsUsingOptimizedAnalyzeTempActive = true;
                }

                MotionDetectionSettingsValidationVm.UpdateDetectFrequencyValidationObject();
                MotionDetectionSettingsValidationVm.UpdateAnalyseTempValidationObject();
            }
        }

        public bool? UseOptimizeFrequency
        {
            get { return NotifyPropertyGet(() => UseOptimizeFrequency); }
            set
            {
                NotifyPropertySet(() => UseOptimizeFrequency, value);
                // Only selecting this mode has an effect. False does nothing, because another
                // mode's setter clears this one.
                if (value == true)
                {
                    DetectFps = false;
                    UseOnlyIFrame = false;
                    MotionDetectionSettingsValidationVm.UpdateDetectFrequencyValidationObject();
                }
            }
        }

        /// <summary>
        /// Формировать событие начала/окончания движения
        /// </summary>
        public bool? MotionStartEndEventEnabled
        {
            get => NotifyPropertyGet(() => MotionStartEndEventEnabled);
            set
            {
                NotifyPropertySet(() => MotionStartEndEventEnabled, value);
                ChannelMotionDetectionSettings.IsGeneratingMotionStartEndEventsActive = value;
                MotionDetectionSettingsValidationVm.UpdateMotionStartEndSettingsValidator();
            }
        }

        /// <summary>
        /// Флаг, определяющий, поддерживает ли выбранный для редактирования видеоконтроллер детекцию движениия
        /// </summary>
        public bool DeviceSupportsMotionDetection
        {
            get { return NotifyPropertyGet(() => DeviceSupportsMotionDetection); }
            private set { NotifyPropertySet(() => DeviceSupportsMotionDetection, value); }
        }

        /// <summary>
        /// Флаг, определяющий, есть ли у пользователя доступ на редактирование настроек камеры
        /// </summary>
        public bool AreEditingSettingsAvailable
        {
            get { return NotifyPropertyGet(() => AreEditingSettingsAvailable); }
            private set { NotifyPropertySet(() => AreEditingSettingsAvailable, value); }
        }

        /// <summary>
        /// Включить датчик движения видеоконтроллера
        /// </summary>
        public bool? DeviceMotionDetectorIsActive
        {
            get { return NotifyPropertyGet(() => DeviceMotionDetectorIsActive); }
            set
            {
                NotifyPropertySet(() => DeviceMotionDetectorIsActive, value);
                ChannelMotionDetectionSettings.IsDeviceMotionDetectorActive = value;
                SettingsForAnalyzeChanged?.Invoke();
                MotionDetectionSettingsValidationVm.UpdateMotionDetectorSettingsValidator();
            }
        }

        /// <summary>
        /// Метод, производящий проверку корректноски введенных значений для настроек детекции движения
        /// </summary>
        /// <returns>true - все настройки заполнены корректно</returns>
        public bool AreSettingsCorrect()
        {
            // The validator reports incorrectness, so its flag is inverted here.
            return !MotionDetectionSettingsValidationVm.AreSettingsIncorrect;
        }

        public IChannelsConfigReader ChannelsConfigReader { get; }

        /// <summary>
        /// Вью-модель для запуска валидации настроек в TabControl
        /// </summary>
        public MotionDetectionSettingsValidationVm MotionDetectionSettingsValidationVm
        {
            get { return NotifyPropertyGet(() => MotionDetectionSettingsValidationVm); }
            private set { NotifyPropertySet(() => MotionDetectionSettingsValidationVm, value); }
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Метод, предоставляющий результаты валидации
        /// </summary>
        /// <returns>Список ошибок. Флаг ошибки + текст ошибки</returns>
        public List<ValidationResult> GetValidationResults()
        {
            // A new list is returned, so callers can modify it without touching the validator's
            // results.
            var result = new List<ValidationResult>();
            var motionErrors = MotionDetectionSettingsValidationVm.GetValidationResults();
            result.AddRange(motionErrors);
            return result;
        }

        /// <summary>
        /// Метод, отслеживающий выбор формата видеопотока на вкладке "Соединение" и включающий чекбокс
        /// "Только I-кадры" для соответствующих вариантов последовательности кадров в анализируемом потоке
        /// (cm. свойство BasicStreamSettings.VideoStreamFormat)
        /// </summary>
        /// <param name="sender">Объект вызова события</param>
        /// <param name="videoStreamFormatChangedEventArgs">Параметры события изменения формата видеопотока</param>
        public void NotifySelectedVideoStreamFormatChanged(object sender, VideoStreamFormatChangedEventArgs
            videoStreamFormatChangedEventArgs)
        {
            // Format changes of streams other than the analysed one are ignored. A null analysed
            // type compares as the default StreamTypes value.
            if (_cameraStreamsSettingsEditor.AnalyseStreamType.GetValueOrDefault() != videoStreamFormatChangedEventArgs.StreamType)
            {
                return;
            }

            // Only these two frame sequences force I-frame analysis on. Other formats never turn
            // it off.
            if (videoStreamFormatChangedEventArgs.VideoStreamFormat == VideoStreamFormats.IofIpofIof
                || videoStreamFormatChangedEventArgs.VideoStreamFormat == VideoStreamFormats.IofIhpofIof)
            {
                UseOnlyIFrame = true;
            }
        }

        #endregion

        #region Methods

        private void OnConfigureCameraStreamsExecute(object obj)
        {
            ConfigureCameraStreamsExecuted?.Invoke(
                ChannelMotionDetectionSettings.ChannelGeneralSettings.Id);
        }

        /// <summary>
        /// Метод, взаимодействующий с моделью данных, и заполняющий форму значениями настроек, загруженными из БД
        /// </summary>
        private void FillSettingsFromSecChannel(IDeviceInfoProvider deviceInfoProvider)
        {
            // Events raised by these setters during construction have no subscribers yet, so
            // SettingsForAnalyzeChanged does nothing here.
            DeviceMotionDetectorIsActive = ChannelMotionDetectionSettings.IsDeviceMotionDetectorActive;
            MotionStartEndEventEnabled = ChannelMotionDetectionSettings.IsGeneratingMotionStartEndEventsActive;

            AnalyzeTemp = ChannelMotionDetectionSettings.AnalyzeTemp;

            // Reading the optimized flag comes after this assignment on purpose. When I-frame mode
            // loads as true, the DetectFps reset inside the setter has already assigned true to
            // the optimized flag, so DetectFps below loads as false.
            UseOnlyIFrame = ChannelMotionDetectionSettings.IsUsingOnlyIFrameActive;
            var optimizeAnalyzeTempActive = ChannelMotionDetectionSettings.IsUsingOptimizedAnalyzeTempActive;
            // DetectFps is the negation of the stored optimized flag, and null stays null. For
            // example, optimized true gives DetectFps false, and with UseOnlyIFrame false that
            // makes UseOptimizeFrequency true.
            DetectFps = optimizeAnalyzeTempActive is null ? (bool?)null : !(bool)optimizeAnalyzeTempActive;
            // The optimized mode has no model flag of its own. It is shown as selected only when
            // both other modes are definitely false, so a null from a mixed group leaves it false.
            UseOptimizeFrequency = UseOnlyIFrame == false && DetectFps == false;

            DeviceSupportsMotionDetection =
                deviceInfoProvider.MotionDetectionIsSupported(ChannelMotionDetectionSettings
                    .ChannelGeneralSettings.DevTypeId);

            // Devices that support detection keep the stored state of their own detector.
            if (DeviceSupportsMotionDetection)
            {
                return;
            }

            // For a single camera on a device without motion detection, a stored active device
            // detector is switched off here and in the basic settings. Group settings are left as
            // stored.
            if (ChannelMotionDetectionSettings.IsDeviceMotionDetectorActive == true && !BasicCameraSettingsVm.IsGroupSettings)
            {
                DeviceMotionDetectorIsActive = false;
                BasicCameraSettingsVm.MotionDetectorIsActive = false;
            }
        }

        private void MotionDetectionSettingsValidationVmOnValidationResultChanged()
        {
            ValidationResultChanged?.Invoke();
        }

        /// <summary>
        /// Обработчик команды открытия модального окна для редактирования зон и размеров для выбранной вкладки
        /// окна редактирования камер
        /// </summary>
        /// <param name="o"></param>
        private void SetZonesAndSizes(object o)
        {
            var mdZoneEditorVm = new MdZoneEditorVm(
                ChannelMotionDetectionSettings,
                _cameraStreamsSettingsEditor,
                ChannelsConfigReader,
                ChannelTab.ZonesAndSizes);
            // A null analysed stream type, as with a mixed group, opens the zone editor on the
            // high stream.
            mdZoneEditorVm.AnalyseStreamType = AnalyseStreamType ?? StreamTypes.High;

            var options = new WindowPresenterOptions(
                                false,
                                WindowBottomButtons.OkCancel,
                                WindowPresenterColorScheme.LightButton,
                                true);

            // The editor works on the same settings object. The dialog result is not read here.
            _windowPresenter.ShowOkCancel(mdZoneEditorVm, options);
        }

        private void OnBasicCameraSettingsChanged()
        {
            // The device detector validation also depends on the basic camera settings, so it is
            // re-run when they change.
            MotionDetectionSettingsValidationVm.UpdateMotionDetectorSettingsValidator();
        }

        private void AnalyseStreamsChanged()
        {
            // This keeps the local value in step with the streams editor. The setter's equality
            // check makes a repeated notification harmless.
            AnalyseStreamType = _cameraStreamsSettingsEditor.AnalyseStreamType;
        }

        #endregion
    }
}
