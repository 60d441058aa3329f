using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Gardalor;
using Localization;

namespace MiteNo
{
    /// <summary>
    /// The settings dialog's state: a copy of the general settings, the connection test's result and
    /// the channel's filters, which the server fills once the test connects.
    /// </summary>
    internal class RusGuardSettingsViewModel : INotifyPropertyChanged, IDisposable
    {
        private readonly RusGuardChannelSettings _channelSettings;
        private ConnectionStatus _status = ConnectionStatus.InitialUnknown;

        public RusGuardSettingsViewModel(PluginSettings settings)
        {
            var generalSettings = settings.generalSettings as RusGuardGeneralSettings ?? new RusGuardGeneralSettings();
            GeneralSettings = new RusGuardGeneralSettings
            {
                ServerPath = generalSettings.ServerPath,
                UserName = generalSettings.UserName,
                Password = generalSettings.Password
            };
            _channelSettings = settings.channelSpecificSettings as RusGuardChannelSettings ?? new RusGuardChannelSettings();
            ChannelSettings = ChannelSettingsViewModel.Create(_channelSettings);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public RusGuardGeneralSettings GeneralSettings { get; }

        public ChannelSettingsViewModel ChannelSettings { get; }

        public ConnectionStatus Status
        {
            get => _status;
            private set
            {
                _status = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(StatusText));
            }
        }

        public string StatusText => Status.GetLocalizedDescription();

        /// <summary>Tests the connection; when it connects, the filters are loaded from the server.</summary>
        public async Task TestConnectionAsync()
        {
            Status = await RusGuardClient.TestConnectionAsync(GeneralSettings, MiteNoDefenition.Logger);
            if (Status != ConnectionStatus.Ok)
            {
                return;
            }

            RusGuardClient client = RusGuardClient.CreateClient(GeneralSettings);
            await client.ConnectAsync();
            await ChannelSettings.LoadChannelSettingsAsync(_channelSettings, client);
        }

        public PluginSettings GetSettings()
        {
            return new PluginSettings { generalSettings = GeneralSettings, channelSpecificSettings = ChannelSettings.GetChannelSettings() };
        }

        public void Dispose()
        {
            ChannelSettings.Dispose();
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
