/// <summary>
/// Holds the editable connection fields of the general settings and checks host name, port and user
/// name as they change. Each of those three setters passes the new value to its validator. The
/// validator's status event comes back through a handler that sets the matching ValidationResult
/// property for the view to bind to. The constructor copies values in from a
/// DorraTroGeneralSettings object, and ToGeneralSettings builds a fresh one from the current
/// values.
/// </summary>
internal class ConnectionSettingsViewModel: GUISDK.Helpers.BaseViewModel, System.IDisposable
{
    private readonly GUISDK.Validators.HostNameValidator _hostNameValidator = new GUISDK.Validators.HostNameValidator();
    private readonly GUISDK.Validators.PortValidator _portValidator = new GUISDK.Validators.PortValidator();
    private readonly GUISDK.Validators.StringNotEmptyValidator _userNameValidator = new GUISDK.Validators.StringNotEmptyValidator();

    public ConnectionSettingsViewModel(global::DorraTro.Settings.GeneralSettings.DorraTroGeneralSettings generalSettings)
    {
        // The subscriptions come before the assignments below, so any status the validators report
        // for the initial values reaches the result properties.
        _hostNameValidator.ValidationStatusChanged += HandleHostNameValidationStatusChanged;
        _userNameValidator.ValidationStatusChanged += HandleUserNameValidationStatusChanged;
        _portValidator.ValidationStatusChanged += HandlePortValidationStatusChanged;

        HostName = generalSettings.ServerPath;
        Port = generalSettings.HttpServerPort;
        UserName = generalSettings.UserName;
        Password = generalSettings.Password;
        IsSecureConnectionEnabled = generalSettings.IsSecureConnectionEnabled;
        PollingPeriodMs = generalSettings.PollingPeriodMs;
    }
    /// <summary>
    /// Only the validator handler below sets this, so the view reads it but never writes it.
    /// </summary>
    public GUISDK.Validators.ValidationResult HostNameValidationResult
    {
        get { return NotifyPropertyGet(() => HostNameValidationResult); }
        private set { NotifyPropertySet(() => HostNameValidationResult, value); }
    }

    public GUISDK.Validators.ValidationResult UserNameValidationResult
    {
        get { return NotifyPropertyGet(() => UserNameValidationResult); }
        private set { NotifyPropertySet(() => UserNameValidationResult, value); }
    }

    public GUISDK.Validators.ValidationResult PortValidationResult
    {
        get { return NotifyPropertyGet(() => PortValidationResult); }
        private set { NotifyPropertySet(() => PortValidationResult, value); }
    }

    public string HostName
    {
        get { return NotifyPropertyGet(() => HostName); }
        set
        {
            // The value is stored first and then handed to the validator, whose result arrives
            // through HandleHostNameValidationStatusChanged.
            NotifyPropertySet(() => HostName, value);
            _hostNameValidator.UpdateValidationObject(value);
        }
    }

    public string UserName
    {
        get { return NotifyPropertyGet(() => UserName); }
        set
        {
            NotifyPropertySet(() => UserName, value);
            _userNameValidator.UpdateValidationObject(value);
        }
    }

    /// <summary>
    /// Password and polling period have no validator and are stored exactly as given.
    /// </summary>
    public string Password
    {
        get { return NotifyPropertyGet(() => Password); }
        set
        {
            NotifyPropertySet(() => Password, value);
        }
    }

    public int PollingPeriodMs
    {
        get { return NotifyPropertyGet(() => PollingPeriodMs); }
        set { NotifyPropertySet(() => PollingPeriodMs, value); }
    }

    /// <summary>
    /// Port is an int, so the port validator receives a number rather than text.
    /// </summary>
    public int Port
    {
        get { return NotifyPropertyGet(() => Port); }
        set
        {
            NotifyPropertySet(() => Port, value);
            _portValidator.UpdateValidationObject(value);
        }
    }

    public bool IsSecureConnectionEnabled
    {
        get { return NotifyPropertyGet(() => IsSecureConnectionEnabled); }
        set { NotifyPropertySet(() => IsSecureConnectionEnabled, value); }
    }

    /// <summary>
    /// Detaches the handlers from the host name and user name validators.
    /// </summary>
    public void Dispose()
    {
        _hostNameValidator.ValidationStatusChanged -= HandleHostNameValidationStatusChanged;
        _userNameValidator.ValidationStatusChanged -= HandleUserNameValidationStatusChanged;
    }

    /// <summary>
    /// Copies the current field values into a new settings object whatever the validation results
    /// say, so entries that failed validation are returned as typed.
    /// </summary>
    public global::DorraTro.Settings.GeneralSettings.DorraTroGeneralSettings ToGeneralSettings()
    {
        var generalSettings = new global::DorraTro.Settings.GeneralSettings.DorraTroGeneralSettings()
                              {
                                  ServerPath = HostName,
                                  HttpServerPort = Port,
                                  UserName = UserName,
                                  Password = Password,
                                  IsSecureConnectionEnabled = IsSecureConnectionEnabled,
                                  PollingPeriodMs = PollingPeriodMs
                              };
        return generalSettings;
    }

    /// <summary>
    /// Stores the validator's latest result where the view can bind to it.
    /// </summary>
    private void HandleHostNameValidationStatusChanged(GUISDK.Validators.ValidationResult validationResult)
    {
        HostNameValidationResult = validationResult;
    }

    private void HandleUserNameValidationStatusChanged(GUISDK.Validators.ValidationResult validationResult)
    {
        UserNameValidationResult = validationResult;
    }

    private void HandlePortValidationStatusChanged(GUISDK.Validators.ValidationResult validationResult)
    {
        PortValidationResult = validationResult;
    }
}
