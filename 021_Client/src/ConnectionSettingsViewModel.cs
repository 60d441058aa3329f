/*
 * Holds the FTP connection settings for editing and binding. It is filled from a
 * LanvizaGeneralSettings, and ToSettings turns it back into a new one. Host name, user name and
 * port each pass their value to a validator whenever they are set. Each validator's status event
 * writes into a matching result property that has a private setter, so the view can bind to the
 * results. Password, polling period and the secure-connection flag are stored without validation.
 */
using System.Linq.Expressions;
using GUISDK.Helpers;
using GUISDK.Validators;
using Lanviza.Settings.GeneralSettings;

internal class ConnectionSettingsViewModel : BaseViewModel {

    #region Constructors

    public ConnectionSettingsViewModel(LanvizaGeneralSettings generalSettings) {
        // Subscribing before the properties are seeded below lets any status raised while the
        // initial values are validated reach the result properties.
        _hostNameValidator.ValidationStatusChanged += HandleHostNameValidationStatusChanged;
        _userNameValidator.ValidationStatusChanged += HandleUserNameValidationStatusChanged;
        _portValidator.ValidationStatusChanged += HandlePortValidationStatusChanged;

        HostName = generalSettings.FtpServerHost;
        Port = generalSettings.FtpServerPort;
        UserName = generalSettings.UserName;
        Password = generalSettings.Password;
        PollingPeriodMs = generalSettings.PollingPeriodMs;
        IsSecureConnectionEnabled = generalSettings.IsSecureConnectionEnabled;
    }

    #endregion

    #region Public Properties

    public ValidationResult HostNameValidationResult {
        get { return NotifyPropertyGet(() => HostNameValidationResult); }
        private set { NotifyPropertySet(() => HostNameValidationResult, value); }
    }

    public ValidationResult UserNameValidationResult {
        get { return NotifyPropertyGet(() => UserNameValidationResult); }
        private set { NotifyPropertySet(() => UserNameValidationResult, value); }
    }

    public ValidationResult PortValidationResult {
        get { return NotifyPropertyGet(() => PortValidationResult); }
        private set { NotifyPropertySet(() => PortValidationResult, value); }
    }

    public string HostName {
        get { return NotifyPropertyGet(() => HostName); }
        set {
            NotifyPropertySet(() => HostName, value);
            // Validation runs after the value is stored, on every set, including the seeding in
            // the constructor.
            _hostNameValidator.UpdateValidationObject(value);
        }
    }
    public string UserName {
        get { return NotifyPropertyGet(() => UserName); }
        set {
            NotifyPropertySet(() => UserName, value);
            _userNameValidator.UpdateValidationObject(value);
        }
    }

    public string Password {
        get { return NotifyPropertyGet(() => Password); }
        set { NotifyPropertySet(() => Password, value); }
    }
    public int PollingPeriodMs {
        get { return NotifyPropertyGet(() => PollingPeriodMs); }
        set { NotifyPropertySet(() => PollingPeriodMs, value); }
    }

    public int Port {
        get { return NotifyPropertyGet(() => Port); }
        set {
            NotifyPropertySet(() => Port, value);
            _portValidator.UpdateValidationObject(value);
        }
    }

    public bool IsSecureConnectionEnabled {
        get { return NotifyPropertyGet(() => IsSecureConnectionEnabled); }
        set { NotifyPropertySet(() => IsSecureConnectionEnabled, value); }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Builds a fresh settings object from the current property values. The validation result
    /// properties are not consulted here, so the copy holds whatever was entered.
    /// </summary>
    public LanvizaGeneralSettings ToSettings() {
        var model = new LanvizaGeneralSettings {
            FtpServerHost = HostName,
            FtpServerPort = Port,
            UserName = UserName,
            Password = Password,
            PollingPeriodMs = PollingPeriodMs,
            IsSecureConnectionEnabled = IsSecureConnectionEnabled
        };

        return model;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Each handler only forwards the validator's result into its bound property, whose setter goes
    /// through NotifyPropertySet.
    /// </summary>
    private void HandleHostNameValidationStatusChanged(ValidationResult validationResult) {
        HostNameValidationResult = validationResult;
    }

    private void HandleUserNameValidationStatusChanged(ValidationResult validationResult) {
        UserNameValidationResult = validationResult;
    }

    private void HandlePortValidationStatusChanged(ValidationResult validationResult) {
        PortValidationResult = validationResult;
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Field initializers run before the constructor body, so these validators already exist when
    /// the constructor subscribes to their events.
    /// </summary>
    private readonly HostNameValidator _hostNameValidator = new HostNameValidator();
    private readonly PortValidator _portValidator = new PortValidator();
    private readonly StringNotEmptyValidator _userNameValidator = new StringNotEmptyValidator();

    #endregion
}
