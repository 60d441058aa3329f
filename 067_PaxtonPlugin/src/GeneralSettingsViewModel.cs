using System;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;
using PaxtonPlugin.Settings;

/// <summary>
/// The connection section of the Paxton settings dialog: server, port, user, password and client id.
/// Refresh asks for the object lists with the values being edited; a change of them drops the connection.
/// </summary>
internal class GeneralSettingsViewModel : BaseViewModel
{
    public GeneralSettingsViewModel(PaxtonGeneralSettings settings)
    {
        ServerPath = settings.ServerPath;
        RestServerPort = settings.RestServerPort;
        UserName = settings.UserName;
        Password = settings.Password;
        ClientId = settings.ClientId;
        RefreshCommand = new RelayCommand(o => RefreshDeviceListRequest?.Invoke(new PaxtonConnectionInfo(GetSettingsForSave())));
        PropertyChanged += (sender, e) => SettingsThatLeadDisconnectChanged?.Invoke(false);
    }

    public event Action<PaxtonConnectionInfo> RefreshDeviceListRequest;

    public event Action<bool> SettingsThatLeadDisconnectChanged;

    public ICommand RefreshCommand { get; }

    public string ServerPath
    {
        get { return NotifyPropertyGet(() => ServerPath); }
        set { NotifyPropertySet(() => ServerPath, value); }
    }

    public int RestServerPort
    {
        get { return NotifyPropertyGet(() => RestServerPort); }
        set { NotifyPropertySet(() => RestServerPort, value); }
    }

    public string UserName
    {
        get { return NotifyPropertyGet(() => UserName); }
        set { NotifyPropertySet(() => UserName, value); }
    }

    public string Password
    {
        get { return NotifyPropertyGet(() => Password); }
        set { NotifyPropertySet(() => Password, value); }
    }

    public string ClientId
    {
        get { return NotifyPropertyGet(() => ClientId); }
        set { NotifyPropertySet(() => ClientId, value); }
    }

    public PaxtonGeneralSettings GetSettingsForSave()
    {
        return new PaxtonGeneralSettings { ServerPath = ServerPath, RestServerPort = RestServerPort, UserName = UserName, Password = Password, ClientId = ClientId };
    }
}
