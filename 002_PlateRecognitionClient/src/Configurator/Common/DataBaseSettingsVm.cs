using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.GUI;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Client.Common;
using PlateRecognition.Commands;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Configurator.Common
{
    /// <summary>
    /// The car database part of the settings dialog: the database server's connection (general
    /// settings), the channel's database id, a check of the connection by the server and the car
    /// database of the channel.
    /// </summary>
    internal class DataBaseSettingsVm : BaseViewModel
    {
        private readonly Guid _channelId;
        private readonly IPluginClientToolSet _toolSet;
        private readonly ISettingsHost _settingsHost;
        private readonly GeneralSettings _generalSettings;

        public DataBaseSettingsVm(Guid channelId, IPluginClientToolSet toolSet, GeneralSettings generalSettings, ChannelSettings channelSettings,
            ISettingsHost settingsHost)
        {
            _channelId = channelId;
            _toolSet = toolSet;
            _settingsHost = settingsHost;
            _generalSettings = generalSettings;
            IsDedicated = generalSettings.IsDedicated;
            IpAddress = generalSettings.IpAddress;
            Port = generalSettings.Port;
            User = generalSettings.User;
            Password = generalSettings.Password;
            DbId = channelSettings.DbId;
            CheckDbConnectionCommand = new RelayCommand(CheckDbConnectionAsync);
            OpenCarDatabaseCommand = new RelayCommand(OpenCarDatabase);
        }

        /// <summary>One database for the whole system instead of one per server.</summary>
        public bool IsDedicated
        {
            get => NotifyPropertyGet(() => IsDedicated);
            set => NotifyPropertySet(() => IsDedicated, value);
        }

        public string IpAddress
        {
            get => NotifyPropertyGet(() => IpAddress);
            set => NotifyPropertySet(() => IpAddress, value);
        }

        public int Port
        {
            get => NotifyPropertyGet(() => Port);
            set => NotifyPropertySet(() => Port, value);
        }

        public string User
        {
            get => NotifyPropertyGet(() => User);
            set => NotifyPropertySet(() => User, value);
        }

        public string Password
        {
            get => NotifyPropertyGet(() => Password);
            set => NotifyPropertySet(() => Password, value);
        }

        /// <summary>The channel's database on the server (empty: the server's default one).</summary>
        public string DbId
        {
            get => NotifyPropertyGet(() => DbId);
            set => NotifyPropertySet(() => DbId, value);
        }

        public string CheckDbResult
        {
            get => NotifyPropertyGet(() => CheckDbResult);
            private set => NotifyPropertySet(() => CheckDbResult, value);
        }

        public ICommand CheckDbConnectionCommand { get; }

        public ICommand OpenCarDatabaseCommand { get; }

        public void UpdateGeneralSettings(GeneralSettings settings)
        {
            settings.IsDedicated = IsDedicated;
            settings.IpAddress = IpAddress;
            settings.Port = Port;
            settings.User = User;
            settings.Password = Password;
            settings.Version = _generalSettings.Version;
            settings.OSType = _generalSettings.OSType;
        }

        public void UpdateChannelSettings(ChannelSettings settings)
        {
            settings.DbId = DbId;
        }

        /// <summary>
        /// The server checks the connection with the values entered; any answer but true means it failed.
        /// </summary>
        public async Task CheckDbConnectionAsync()
        {
            var settings = GeneralSettings.GetDefaultSettings();
            UpdateGeneralSettings(settings);
            try
            {
                var result = await Task.Run(() => _settingsHost.GetAdditionalInfoFromServer(new CheckRemoteDbConnCommand(settings)) as bool?);
                CheckDbResult = result == true ? WindowPluginSettings.DbConnectionSuccess : WindowPluginSettings.DbConnectionFailed;
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "Failed to check the car database connection");
                CheckDbResult = WindowPluginSettings.DbConnectionFailed;
            }
        }

        private async void CheckDbConnectionAsync(object o)
        {
            await CheckDbConnectionAsync();
        }

        private void OpenCarDatabase(object o)
        {
            var pluginId = CarUtils.GetPluginIdByChannel(_toolSet.ConfigReader.RootSecObjectDescription, _channelId);
            CarContext.Create(_toolSet, _channelId, pluginId).DatabasePresenter.ShowDatabase();
        }
    }
}
