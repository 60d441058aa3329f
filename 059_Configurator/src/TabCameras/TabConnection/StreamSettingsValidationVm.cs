/*
 * Tracks validation results for four stream choices: the stream format, the Preview role, the
 * MultiVideo role and whether the stream is enabled. Each choice has its own
 * ApplyingChannelsCountValidator, created with no arguments in the constructor. Each Update method
 * builds a fresh multi-camera check for the current choice and wraps it in EnabledFeatureSettings
 * together with an enabled flag and the basic camera settings. It then hands that wrapper to the
 * validator. Status changes land in the matching result properties. No combined change event is
 * raised and the handlers are never detached, so observers watch the properties themselves.
 */
using System.Linq.Expressions;
using Gardalor.Config;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Connection;
using GUISDK.Helpers;
using GUISDK.Validators;
// ReSharper disable LocalizableElement

namespace Configurator.TabCameras.TabConnection
{
    internal class StreamSettingsValidationVm : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// These three inputs are captured once and passed into every check object that the Update
        /// methods build later.
        /// </summary>
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        private readonly ICameraStreamSettingsEditor _cameraStreamSettingsEditor;
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        /// <summary>
        /// Four separate validator instances keep each result independent, so revalidating one
        /// choice leaves the other three results untouched.
        /// </summary>
        private readonly ApplyingChannelsCountValidator _streamFormatValidator;
        private readonly ApplyingChannelsCountValidator _mobileClientRoleValidator;
        private readonly ApplyingChannelsCountValidator _desktopClientRoleValidator;
        private readonly ApplyingChannelsCountValidator _streamEnableValidator;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The setter is private, so only the validator callback below can change this result.
        /// </summary>
        public ValidationResult StreamFormatValidationResult
        {
            get { return NotifyPropertyGet(() => StreamFormatValidationResult); }
            private set { NotifyPropertySet(() => StreamFormatValidationResult, value); }
        }

        public ValidationResult MobileClientRoleValidationResult
        {
            get { return NotifyPropertyGet(() => MobileClientRoleValidationResult); }
            private set { NotifyPropertySet(() => MobileClientRoleValidationResult, value); }
        }

        public ValidationResult DesktopClientRoleValidationResult
        {
            get { return NotifyPropertyGet(() => DesktopClientRoleValidationResult); }
            private set { NotifyPropertySet(() => DesktopClientRoleValidationResult, value); }
        }

        public ValidationResult StreamEnableValidationResult
        {
            get { return NotifyPropertyGet(() => StreamEnableValidationResult); }
            private set { NotifyPropertySet(() => StreamEnableValidationResult, value); }
        }

        #endregion Properties

        #region Ctor

        public StreamSettingsValidationVm(BasicCameraSettingsVm basicCameraSettingsVm,
            ICameraStreamSettingsEditor cameraStreamSettingsEditor, IChannelConnectionSettings channelConnectionSettings)
        {
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _cameraStreamSettingsEditor = cameraStreamSettingsEditor;
            _channelConnectionSettings = channelConnectionSettings;

            // The validator gets no context at construction; everything it checks arrives later
            // through UpdateValidationObject.
            _streamFormatValidator = new ApplyingChannelsCountValidator();
            _streamFormatValidator.ValidationStatusChanged += UpdateStreamFormatValidationResult;

            _mobileClientRoleValidator = new ApplyingChannelsCountValidator();
            _mobileClientRoleValidator.ValidationStatusChanged += UpdateMobileClientRoleValidationResult;

            _desktopClientRoleValidator = new ApplyingChannelsCountValidator();
            _desktopClientRoleValidator.ValidationStatusChanged += UpdateDesktopClientRoleValidationResult;

            _streamEnableValidator = new ApplyingChannelsCountValidator();
            _streamEnableValidator.ValidationStatusChanged += UpdateStreamEnableValidatorResult;
        }

        #endregion Ctor

        #region Public methods

        public void UpdateStreamFormatValidator(VideoStreamFormats selectedStreamFormat)
        {
            // A new check object is built on each call, so it holds the format selected at this
            // moment rather than an earlier one. Note that this constructor takes the editor
            // before the connection settings, while the role checks take them in the opposite
            // order.
            var streamFormatMultiCameraValidator = new StreamFormatMultiCameraValidator(_cameraStreamSettingsEditor,
                _channelConnectionSettings, selectedStreamFormat);
            // The enabled flag is true for every format except Onvif, which passes null instead of
            // false.
            var multiCameraValidatorSettings = new EnabledFeatureSettings(
                selectedStreamFormat != VideoStreamFormats.Onvif ? (bool?)true : null,
                _basicCameraSettingsVm,
                streamFormatMultiCameraValidator);

            _streamFormatValidator.UpdateValidationObject(multiCameraValidatorSettings);
        }

        public void UpdateMobileClientRoleValidator(bool? isRoleEnabled)
        {
            // The mobile client role is checked against CameraStreamRole.Preview.
            var streamRoleMultiCameraValidator = new StreamRoleMultiCameraValidator(_channelConnectionSettings,
                _cameraStreamSettingsEditor, CameraStreamRole.Preview);
            var multiCameraValidatorSettings = new EnabledFeatureSettings(
                isRoleEnabled,
                _basicCameraSettingsVm,
                streamRoleMultiCameraValidator);

            _mobileClientRoleValidator.UpdateValidationObject(multiCameraValidatorSettings);
        }

        public void UpdateDesktopClientRoleValidator(bool? isRoleEnabled)
        {
            // The desktop client role is checked against CameraStreamRole.MultiVideo. The rest of
            // this method mirrors the mobile one.
            var streamRoleMultiCameraValidator = new StreamRoleMultiCameraValidator(_channelConnectionSettings,
                _cameraStreamSettingsEditor, CameraStreamRole.MultiVideo);
            var multiCameraValidatorSettings = new EnabledFeatureSettings(
                isRoleEnabled,
                _basicCameraSettingsVm,
                streamRoleMultiCameraValidator);

            _desktopClientRoleValidator.UpdateValidationObject(multiCameraValidatorSettings);
        }

        public void UpdateStreamEnableValidator(bool? isStreamActive)
        {
            // This check takes neither a role nor a format; only the active flag passed in below
            // varies between calls.
            var streamEnableValidator = new StreamEnableValidator(_channelConnectionSettings,
                _cameraStreamSettingsEditor);
            var multiCameraValidatorSettings = new EnabledFeatureSettings(
                isStreamActive,
                _basicCameraSettingsVm,
                streamEnableValidator);

            _streamEnableValidator.UpdateValidationObject(multiCameraValidatorSettings);
        }

        /// <summary>
        /// Each handler only stores the result. Unlike the Update methods, it neither builds
        /// anything nor notifies further.
        /// </summary>
        private void UpdateStreamFormatValidationResult(ValidationResult validationResult)
        {
            StreamFormatValidationResult = validationResult;
        }

        private void UpdateMobileClientRoleValidationResult(ValidationResult validationResult)
        {
            MobileClientRoleValidationResult = validationResult;
        }

        private void UpdateDesktopClientRoleValidationResult(ValidationResult validationResult)
        {
            DesktopClientRoleValidationResult = validationResult;
        }

        private void UpdateStreamEnableValidatorResult(ValidationResult validationResult)
        {
            StreamEnableValidationResult = validationResult;
        }

        #endregion Public methods
    }
}
