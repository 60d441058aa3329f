using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using PaxtonPlugin.Client;
using PaxtonPlugin.Settings;

namespace PaxtonPlugin.EventReceiving.LiveEvent
{
    /// <summary>
    /// The Paxton server's live events: signs in for a token, connects to the event hub and subscribes
    /// to single live events, which arrive as arrays (Request). A lost connection is made again.
    /// </summary>
    internal class PaxtonLiveEventSource : IDisposable
    {
        private const string HubName = "eventHubLocal";
        private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(5);

        private readonly PaxtonGeneralSettings _settings;
        private HubConnection _connection;
        private volatile bool _disposed;

        public PaxtonLiveEventSource(PaxtonGeneralSettings settings)
        {
            _settings = settings;
        }

        public event Action<LiveEventModel[]> Request;

        public async Task ConnectAsync()
        {
            try
            {
                string token = await PaxtonTokenProvider.GetAccessTokenAsync(_settings);
                var connection = new HubConnection(_settings.BaseUrl + "/signalr", useDefaultUrl: false);
                connection.Headers.Add("Authorization", "Bearer " + token);
                IHubProxy hub = connection.CreateHubProxy(HubName);
                hub.On<LiveEventModel[]>("liveEvents", events => Request?.Invoke(events));
                connection.Closed += OnClosed;
                _connection = connection;
                await connection.Start(new LongPollingTransport());
                await hub.Invoke("subscribeToLiveEvents");
                PaxtonIntegrationPlugin.Logger?.LogInfo("Paxton. Subscribed to the live events of " + _settings.BaseUrl);
            }
            catch (Exception ex)
            {
                PaxtonIntegrationPlugin.Logger?.LogException(ex, "Paxton. Connection to " + _settings.BaseUrl + " failed");
                _connection?.Stop();
            }
        }

        public void Dispose()
        {
            _disposed = true;
            HubConnection connection = _connection;
            if (connection != null)
            {
                connection.Closed -= OnClosed;
                connection.Stop();
                connection.Dispose();
            }
        }

        private async void OnClosed()
        {
            _connection.Closed -= OnClosed;
            await Task.Delay(RetryDelay);
            if (!_disposed)
            {
                await ConnectAsync();
            }
        }
    }
}
