using GUISDK.Helpers;
using ZkBioSecurity.Settings.GeneralSettings;

/// <summary>
/// The connection part of the ZKBio Security settings as the dialog edits it: server, port, access
/// token, HTTPS and polling period, read back into general settings for the connection test and for saving.
/// </summary>
internal class ConnectionSettingsViewModel : BaseViewModel
{
    public ConnectionSettingsViewModel(ZkBioSecurityGeneralSettings model)
    {
        ServerPath = model.ServerPath;
        HttpServerPort = model.HttpServerPort;
        AccessToken = model.AccessToken;
        IsSecureConnectionEnabled = model.IsSecureConnectionEnabled;
        PollingPeriodMs = model.PollingPeriodMs;
    }

    public string ServerPath
    {
        get { return NotifyPropertyGet(() => ServerPath); }
        set { NotifyPropertySet(() => ServerPath, value); }
    }

    public int HttpServerPort
    {
        get { return NotifyPropertyGet(() => HttpServerPort); }
        set { NotifyPropertySet(() => HttpServerPort, value); }
    }

    public string AccessToken
    {
        get { return NotifyPropertyGet(() => AccessToken); }
        set { NotifyPropertySet(() => AccessToken, value); }
    }

    public bool IsSecureConnectionEnabled
    {
        get { return NotifyPropertyGet(() => IsSecureConnectionEnabled); }
        set { NotifyPropertySet(() => IsSecureConnectionEnabled, value); }
    }

    public int PollingPeriodMs
    {
        get { return NotifyPropertyGet(() => PollingPeriodMs); }
        set { NotifyPropertySet(() => PollingPeriodMs, value); }
    }

    public ZkBioSecurityGeneralSettings ToGeneralSettings()
    {
        return new ZkBioSecurityGeneralSettings
        {
            ServerPath = ServerPath,
            HttpServerPort = HttpServerPort,
            AccessToken = AccessToken,
            IsSecureConnectionEnabled = IsSecureConnectionEnabled,
            PollingPeriodMs = PollingPeriodMs
        };
    }
}
