/*
 * Collects the validation results for five camera-stream features: the alternative decoder, DXVA,
 * constant receiving of streams, and the stream chosen for the archive and for analytics. Each
 * feature owns one ApplyingChannelsCountValidator, which the constructor creates and subscribes
 * to. A public Update method builds a feature-specific validator over the current settings. It
 * wraps that validator, the feature value and the basic camera settings view model in
 * EnabledFeatureSettings, and passes the result to that feature's validator. When a validator
 * raises ValidationStatusChanged, the matching private handler stores the result in a bindable
 * property, and that is the only way those properties change.
 */
using System.Windows;
using Gardalor.Config;
using GUISDK.Helpers;
using Configurator.Common;
using Configurator.SettingsValidator.Connection;
using Gardalor;
using GUISDK.Validators;
using Configurator.SettingsValidator;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// View model that exposes validation results for binding; it performs no checks itself and
    /// only routes objects to and from the five validators.
    /// </summary>
    internal class StreamsSettingsValidationVm : BaseViewModel
    {
        /// <summary>
        /// Keeps the three dependencies for the later Update calls, which build new validators from
        /// them; the handlers are attached here so that any status change raised after construction
        /// reaches the matching property.
        /// </summary>
        public StreamsSettingsValidationVm(
            IChannelConnectionSettings channelConnectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _basicCameraSettingsVm = basicCameraSettingsVm;

            // Each feature gets its own validator so each result stays separate; sharing one would
            // let an Update for one feature overwrite the result shown for another.
            _isUseAltDecoderValidator = new ApplyingChannelsCountValidator();
            _isUseAltDecoderValidator.ValidationStatusChanged += UpdateUseAltDecoderValidationResult;

            _isUseDxvaValidator = new ApplyingChannelsCountValidator();
            _isUseDxvaValidator.ValidationStatusChanged += UpdateUseDxvaValidationResult;

            _isConstantReceivingStreamsEnabledValidator = new ApplyingChannelsCountValidator();
            _isConstantReceivingStreamsEnabledValidator.ValidationStatusChanged += UpdateConstantReceivingStreamsValidationResult;

            _selectedStreamTypeForArchiveValidator = new ApplyingChannelsCountValidator();
            _selectedStreamTypeForArchiveValidator.ValidationStatusChanged += UpdateSelectedStreamTypeForArchiveValidationResult;

            _selectedStreamTypeForAnalyticsValidator = new ApplyingChannelsCountValidator();
            _selectedStreamTypeForAnalyticsValidator.ValidationStatusChanged += UpdateSelectedStreamTypeForAnalyticsValidationResult;
        }

        /// <summary>
        /// Результат проверки использования альтернативного декодера.
        /// </summary>
        public ValidationResult IsUseAltDecoderValidationResult
        {
            // The value is read through NotifyPropertyGet from BaseViewModel storage. The private
            // setter goes through NotifyPropertySet, so only the status handler below can change
            // the value and notify the view.
            get { return NotifyPropertyGet(() => IsUseAltDecoderValidationResult); }
            private set { NotifyPropertySet(() => IsUseAltDecoderValidationResult, value); }
        }

        /// <summary>
        /// Результат проверки использования DXVA.
        /// </summary>
        public ValidationResult IsUseDxvaValidationResult
        {
            get { return NotifyPropertyGet(() => IsUseDxvaValidationResult); }
            private set { NotifyPropertySet(() => IsUseDxvaValidationResult, value); }
        }

        /// <summary>
        /// Результат проверки поточной вычитки потоков.
        /// </summary>
        public ValidationResult IsConstantReceivingStreamsEnabledValidationResult
        {
            get { return NotifyPropertyGet(() => IsConstantReceivingStreamsEnabledValidationResult); }
            private set { NotifyPropertySet(() => IsConstantReceivingStreamsEnabledValidationResult, value); }
        }

        /// <summary>
        /// Результат проверки выбранного потока для архива.
        /// </summary>
        public ValidationResult SelectedStreamTypeForArchiveValidationResult
        {
            get { return NotifyPropertyGet(() => SelectedStreamTypeForArchiveValidationResult); }
            private set { NotifyPropertySet(() => SelectedStreamTypeForArchiveValidationResult, value); }
        }

        /// <summary>
        /// Результат проверки выбранного потока для аналитики.
        /// </summary>
        public ValidationResult SelectedStreamTypeForAnalyticsValidationResult
        {
            get { return NotifyPropertyGet(() => SelectedStreamTypeForAnalyticsValidationResult); }
            private set { NotifyPropertySet(() => SelectedStreamTypeForAnalyticsValidationResult, value); }
        }

        /// <summary>
        /// Обновление валидатора альтернативного кодека.
        /// </summary>
        /// <param name="isUseAlternativeDecoder">Значение параметра.</param>
        public void UpdateAltDecoderValidator(bool? isUseAlternativeDecoder)
        {
            // Every call builds a fresh feature validator over the current channel settings, and
            // the new validation object replaces the one the channel-count validator held before.
            var validator = new AlternativeDecoderValidator(_channelConnectionSettings);
            var validationObject = new EnabledFeatureSettings(isUseAlternativeDecoder, _basicCameraSettingsVm, validator);
            _isUseAltDecoderValidator.UpdateValidationObject(validationObject);
        }

        /// <summary>
        /// Обновление валидатора DXVA.
        /// </summary>
        /// <param name="isUseDxva">Значение параметра.</param>
        public void UpdateDxvaValidator(bool? isUseDxva)
        {
            // Follows the same pattern as the alternative decoder: a new DXVA validator over the
            // channel settings, wrapped with the nullable flag and the camera settings view model.
            var validator = new DXVAValidator(_channelConnectionSettings);
            var validationObject = new EnabledFeatureSettings(isUseDxva, _basicCameraSettingsVm, validator);
            _isUseDxvaValidator.UpdateValidationObject(validationObject);
        }

        /// <summary>
        /// Валидатор поточной вычитки потоков.
        /// </summary>
        /// <param name="isConstantReceivingStreamsEnabled">Параметр вычитки.</param>
        public void UpdateConstantReceivingValidator(bool? isConstantReceivingStreamsEnabled)
        {
            // Unlike the decoder checks, this validator also takes the streams settings editor, so
            // it sees the camera's streams as well as the channel settings.
            var validator = new ConstantReceivingMultiCameraValidator(
                _cameraStreamsSettingsEditor,
                _channelConnectionSettings);

            var validationObject = new EnabledFeatureSettings(
                isConstantReceivingStreamsEnabled,
                _basicCameraSettingsVm,
                validator);

            // No result is returned here; it reaches the property only through the handler
            // subscribed in the constructor.
            _isConstantReceivingStreamsEnabledValidator.UpdateValidationObject(validationObject);
        }

        /// <summary>
        /// Валидатор для выбора потока под архив.
        /// </summary>
        /// <param name="archiveStreamTypes">Тип потока.</param>
        public void UpdateArchiveStreamTypeValidator(StreamTypes archiveStreamTypes)
        {
            // Takes the editor of the stream type chosen for the archive from
            // CameraStreamSettingsEditors and checks it for the Archive role; when another type is
            // selected, this must be called again so the check follows the new stream.
            var validator = new StreamRoleMultiCameraValidator(
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[archiveStreamTypes],
                CameraStreamRole.Archive);

            // В данный момент включение/выключение архива-аналитики недоступно в UI. По умолчанию событие разрешено.
            var validationObject = new EnabledFeatureSettings(true, _basicCameraSettingsVm, validator);
            _selectedStreamTypeForArchiveValidator.UpdateValidationObject(validationObject);
        }

        /// <summary>
        /// Валидатор для выбора потока под аналитику.
        /// </summary>
        /// <param name="analystStreamType">Тип потока.</param>
        public void UpdateAnalystStreamValidator(StreamTypes analystStreamType)
        {
            // Works like the archive case but with the Analytics role, using the editor of the
            // stream type chosen for analytics.
            var validator = new StreamRoleMultiCameraValidator(
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[analystStreamType],
                CameraStreamRole.Analytics);

            // В данный момент включение/выключение архива-аналитики недоступно в UI. По умолчанию событие разрешено.
            var validationObject = new EnabledFeatureSettings(true, _basicCameraSettingsVm, validator);
            _selectedStreamTypeForAnalyticsValidator.UpdateValidationObject(validationObject);
        }

        /// <summary>
        /// Обновление результата проверки альтернативного декодера.
        /// </summary>
        /// <param name="validationResult">Результат проверки.</param>
        private void UpdateUseAltDecoderValidationResult(ValidationResult validationResult)
        {
            // Handler for the alternative decoder validator; assigning through the private setter
            // raises the change notification for the bound view.
            IsUseAltDecoderValidationResult = validationResult;
        }

        /// <summary>
        /// Обновление результата проверки DXVA.
        /// </summary>
        /// <param name="validationResult">Результат проверки.</param>
        private void UpdateUseDxvaValidationResult(ValidationResult validationResult)
        {
            // DXVA handler, with the same assign-and-notify step.
            IsUseDxvaValidationResult = validationResult;
        }

        /// <summary>
        /// Обновление результата проверки поточной вычитки потоков.
        /// </summary>
        /// <param name="validationResult">Результат проверки.</param>
        private void UpdateConstantReceivingStreamsValidationResult(ValidationResult validationResult)
        {
            // Handler for the constant receiving validator.
            IsConstantReceivingStreamsEnabledValidationResult = validationResult;
        }

        /// <summary>
        /// Обновление результата проверки выбранного потока под архив.
        /// </summary>
        /// <param name="validationResult"> Объект результата проверки., </param>
        private void UpdateSelectedStreamTypeForArchiveValidationResult(ValidationResult validationResult)
        {
            // Handler for the archive stream validator.
            SelectedStreamTypeForArchiveValidationResult = validationResult;
        }

        /// <summary>
        /// Обновление результата проверки выбранного потока под аналитику.
        /// </summary>
        /// <param name="validationResult"> Объект результата проверки., </param>
        private void UpdateSelectedStreamTypeForAnalyticsValidationResult(ValidationResult validationResult)
        {
            // Handler for the analytics stream validator.
            SelectedStreamTypeForAnalyticsValidationResult = validationResult;
        }

        /// <summary>
        /// Channel settings shared by every feature validator built in the Update methods.
        /// </summary>
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        /// <summary>
        /// The CameraStreamSettingsEditors map of this editor supplies the per-stream editor for
        /// the role checks, and the whole editor goes to the constant receiving check.
        /// </summary>
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        /// <summary>
        /// Passed into every EnabledFeatureSettings so each check can read the basic camera
        /// settings alongside the feature value.
        /// </summary>
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        /// <summary>
        /// One channel-count validator per feature; each is created once and reused, and the Update
        /// methods only swap its validation object.
        /// </summary>
        private readonly ApplyingChannelsCountValidator _isUseAltDecoderValidator;
        private readonly ApplyingChannelsCountValidator _isUseDxvaValidator;
        private readonly ApplyingChannelsCountValidator _isConstantReceivingStreamsEnabledValidator;
        private readonly ApplyingChannelsCountValidator _selectedStreamTypeForArchiveValidator;
        private readonly ApplyingChannelsCountValidator _selectedStreamTypeForAnalyticsValidator;
    }
}
