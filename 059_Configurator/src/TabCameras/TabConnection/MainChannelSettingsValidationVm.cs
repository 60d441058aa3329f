/*
 * Holds the validation state of a channel's address, login, password and secure-connection
 * settings. The constructor creates one validator per setting and subscribes to its status
 * changes. Each Update method reads the current value from the shared connection settings object
 * and passes it to its validator. When a validator reports a new status, the handler stores it in
 * the matching result property and then raises ValidationResultChanged. Dispose detaches those
 * handlers and drops all external subscribers.
 */
using System;
using System.Linq.Expressions;
using Gardalor.Config;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Connection;
using GUISDK.Helpers;
using GUISDK.Validators;
// ReSharper disable LocalizableElement

namespace Configurator.TabCameras.TabConnection
{
    internal class MainChannelSettingsValidationVm : BaseViewModel, IDisposable
    {
        #region Fields

        private readonly StringValidator _ipValidator;
        private readonly LoginValidator _loginValidator;
        private readonly Configurator.SettingsValidator.Connection.PasswordValidator _passwordValidator;
        private readonly SecureConnectionSettingsValidator _secureConnectionSettingsValidator;
        /// <summary>
        /// The settings are read again on every Update call rather than copied here, so each
        /// validation sees the values current at that moment.
        /// </summary>
        private readonly IChannelConnectionSettings _channelConnectionSettings;

        #endregion Fields

        /// <summary>
        /// Raised after any one of the four result properties changes, without saying which one, so
        /// listeners have to re-read the properties they care about.
        /// </summary>
        public event Action ValidationResultChanged;

        #region Properties

        public ValidationResult IpValidationResult
        {
            get { return NotifyPropertyGet(() => IpValidationResult); }
            set { NotifyPropertySet(() => IpValidationResult, value); }
        }

        public ValidationResult LoginValidationResult
        {
            get { return NotifyPropertyGet(() => LoginValidationResult); }
            set { NotifyPropertySet(() => LoginValidationResult, value); }
        }

        public ValidationResult PasswordValidationResult
        {
            get { return NotifyPropertyGet(() => PasswordValidationResult); }
            set { NotifyPropertySet(() => PasswordValidationResult, value); }
        }

        public ValidationResult SecureConnectionValidationResult
        {
            get { return NotifyPropertyGet(() => SecureConnectionValidationResult); }
            set { NotifyPropertySet(() => SecureConnectionValidationResult, value); }
        }

        #endregion Properties

        #region Ctor

        public MainChannelSettingsValidationVm(IChannelConnectionSettings channelConnectionSettings, BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelConnectionSettings = channelConnectionSettings;
            // The address validator gets only a message text, whereas the login, password and
            // secure-connection validators also receive the settings object and the basic camera
            // settings.
            _ipValidator = new StringValidator(Localization.Strings.Configurator.ChannelSettingsEditor.DeviceAddressNotSpecified);
            _ipValidator.ValidationStatusChanged += OnIpValidationStatusChanged;

            _loginValidator = new LoginValidator(channelConnectionSettings, basicCameraSettingsVm);
            _loginValidator.ValidationStatusChanged += OnLoginValidationStatusChanged;

            _passwordValidator = new Configurator.SettingsValidator.Connection.PasswordValidator(channelConnectionSettings, basicCameraSettingsVm);
            _passwordValidator.ValidationStatusChanged += OnPasswordValidationStatusChanged;

            _secureConnectionSettingsValidator = new SecureConnectionSettingsValidator(channelConnectionSettings, basicCameraSettingsVm);
            _secureConnectionSettingsValidator.ValidationStatusChanged += SecureConnectionValidationStatusChanged;
        }

        #endregion Ctor

        #region Public methods

        /// <summary>
        /// Removing the handlers means the validators' event lists stop referencing this instance.
        /// Setting the event to null releases every outside subscriber in one step.
        /// </summary>
        public void Dispose()
        {
            _ipValidator.ValidationStatusChanged -= OnIpValidationStatusChanged;
            _loginValidator.ValidationStatusChanged -= OnLoginValidationStatusChanged;
            _passwordValidator.ValidationStatusChanged -= OnPasswordValidationStatusChanged;
            _secureConnectionSettingsValidator.ValidationStatusChanged -= SecureConnectionValidationStatusChanged;
            ValidationResultChanged = null;
        }

        public void UpdateIpValidation()
        {
            var ip = _channelConnectionSettings.Ip;
            _ipValidator?.UpdateValidationObject(ip);
        }

        public void UpdateLoginValidation()
        {
            var login = _channelConnectionSettings.Login;
            _loginValidator?.UpdateValidationObject(login);
        }

        public void UpdatePasswordValidation()
        {
            var password = _channelConnectionSettings.Password;
            _passwordValidator?.UpdateValidationObject(password);
        }

        public void UpdateSecureConnectionSettingValidation()
        {
            // The nullable flag is passed on unchanged, so an unset value reaches the validator as
            // null rather than false.
            bool? isSecureConnectionEnabled = _channelConnectionSettings.IsSecureConnectionEnabled;
            _secureConnectionSettingsValidator.UpdateValidationObject(isSecureConnectionEnabled);
        }

        #endregion Public methods

        #region Private methods

        private void OnIpValidationStatusChanged(ValidationResult validationResult)
        {
            // The property is assigned before the event fires, so handlers of
            // ValidationResultChanged already read the new result.
            IpValidationResult = validationResult;
            ValidationResultChanged?.Invoke();
        }

        private void OnLoginValidationStatusChanged(ValidationResult validationResult)
        {
            LoginValidationResult = validationResult;
            ValidationResultChanged?.Invoke();
        }

        private void OnPasswordValidationStatusChanged(ValidationResult validationResult)
        {
            PasswordValidationResult = validationResult;
            ValidationResultChanged?.Invoke();
        }

        private void SecureConnectionValidationStatusChanged(ValidationResult validationResult)
        {
            SecureConnectionValidationResult = validationResult;
            ValidationResultChanged?.Invoke();
        }

        #endregion Private methods
    }
}
