using System;
using System.Collections.Generic;
using System.Linq;
using IPStatus = System.Net.NetworkInformation.IPStatus;
using System.Threading;
using System.Threading.Tasks;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.LogVisualizer.ViewModel;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.TabCameras.NetworkPortsSetup;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

using ConnectionStatusStrings = Localization.Strings.Configurator.ConnectionStatus;

namespace Configurator.Diagnostic
{
    /// <summary>
    /// Checks a channel's device while its connection is tested: pings the device's host, tries every
    /// network port the device uses and follows the device's events. What it finds goes to the status
    /// view (ConnectionStatusViewModel) and the log (LogViewModel); the overall result is raised by
    /// DeviceTestingResultChanged: Error when no port answers or the device refuses the login, Warning
    /// when some ports don't answer, Success when all do.
    /// </summary>
    internal class DeviceDiagnoster : IStreamConnectionValidator, IDisposable
    {
        private const int PingTimeoutMs = 3000;

        private readonly IPingSenderFactory _pingSenderFactory;
        private readonly INetworkPortAvailabilityCheckerFactory _portAvailabilityCheckerFactory;
        private readonly INetworkPortsDescriptionsProvider _portsDescriptionsProvider;
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly AdvancedLogVisualizerViewModel _advancedLog = new AdvancedLogVisualizerViewModel();
        private readonly SynchronizationContext _viewContext = SynchronizationContext.Current;
        private CancellationTokenSource _cancellation;
        private ErrorType _result;

        public DeviceDiagnoster(IPingSenderFactory pingSenderFactory,
                                INetworkPortAvailabilityCheckerFactory portAvailabilityCheckerFactory,
                                INetworkPortsDescriptionsProvider portsDescriptionsProvider,
                                IChannelConnectionSettings channelConnectionSettings)
        {
            _pingSenderFactory = pingSenderFactory;
            _portAvailabilityCheckerFactory = portAvailabilityCheckerFactory;
            _portsDescriptionsProvider = portsDescriptionsProvider;
            _channelConnectionSettings = channelConnectionSettings;
            LogViewModel = new LogVisualizerViewModel(_advancedLog);
            ConnectionStatusViewModel.OpenJournalButtonClick += RaiseOpenTestingResults;
        }

        public event Action<ErrorType> DeviceTestingResultChanged;

        /// <summary>Raised when the user asks for the test's log.</summary>
        public event Action OpenTestingResults;

        public ConnectionStatusViewModel ConnectionStatusViewModel { get; } = new ConnectionStatusViewModel();

        public LogVisualizerViewModel LogViewModel { get; }

        public ErrorType GetConnectionStatus()
        {
            return _result;
        }

        /// <summary>Starts the checks; they run in the background and end with DeviceTestingResultChanged.</summary>
        public Task Start()
        {
            Stop();
            _cancellation = new CancellationTokenSource();
            ConnectionStatusViewModel.State = ConnectionState.Connecting;
            return RunChecksAsync(_cancellation.Token);
        }

        public void Stop()
        {
            _cancellation?.Cancel();
            _cancellation = null;
        }

        public void Clear()
        {
            _result = ErrorType.Undefined;
            OnViewThread(() =>
            {
                ConnectionStatusViewModel.Actions.Clear();
                ConnectionStatusViewModel.State = ConnectionState.NotStarted;
            });
            _advancedLog.Clear();
        }

        /// <summary>Notes a device event; a refused login ends the test with an error.</summary>
        public void ProcessEvent(RawEvent rawEvent)
        {
            if (rawEvent == null)
            {
                return;
            }

            _advancedLog.LogRawEvent(rawEvent, rawEvent.Comment);
            if (rawEvent is DeviceUnauthorizedErrorEvent)
            {
                Stop();
                AddAction(ConnectionStatusStrings.AuthorizationAction, false, ConnectionStatusStrings.AuthorizationAdvice);
                SetResult(ConnectionState.AuthorizedError, ErrorType.Error);
            }
        }

        public void ChangeStatisticViewSetting(bool isVisible)
        {
            ConnectionStatusViewModel.IsStatisticVisible = isVisible;
        }

        public void Dispose()
        {
            Stop();
            ConnectionStatusViewModel.OpenJournalButtonClick -= RaiseOpenTestingResults;
            _advancedLog.Dispose();
        }

        private async Task RunChecksAsync(CancellationToken cancellation)
        {
            IPingSender pingSender = _pingSenderFactory.GetPingSender();
            PingReply reply = await Task.Run(() => pingSender.Send(PingTimeoutMs));
            if (cancellation.IsCancellationRequested)
            {
                return;
            }

            AddAction(ConnectionStatusStrings.PingAction, reply.Status == IPStatus.Success, ConnectionStatusStrings.PingAdvice);

            SecChannel secChannel = (_channelConnectionSettings as ChannelSettingsBase)?.SecChannel;
            List<NetworkPortDescription> ports = _portsDescriptionsProvider.GetPortsDescriptions(secChannel, true).ToList();
            INetworkPortAvailabilityChecker checker = _portAvailabilityCheckerFactory.Create(secChannel);
            int availablePorts = 0;
            foreach (NetworkPortDescription port in ports)
            {
                bool isAvailable = await checker.CheckNetworkPortAvailibilityAsync(port);
                if (cancellation.IsCancellationRequested)
                {
                    return;
                }

                if (isAvailable)
                {
                    availablePorts++;
                }

                AddAction($"{port.LocalizedPortName}: {port.PortValue}", isAvailable, ConnectionStatusStrings.PortAdvice);
            }

            if (ports.Count > 0 && availablePorts == 0)
            {
                SetResult(ConnectionState.AllPortsUnavailable, ErrorType.Error);
            }
            else if (availablePorts < ports.Count)
            {
                SetResult(ConnectionState.NotAllPortsAvailable, ErrorType.Warning);
            }
            else
            {
                SetResult(ConnectionState.Connected, ErrorType.Success);
            }
        }

        private void AddAction(string actionName, bool isSuccess, string advice)
        {
            _advancedLog.LogRawEvent(null, $"{actionName}: {isSuccess}");
            OnViewThread(() =>
                ConnectionStatusViewModel.Actions.Add(new CurrentActionViewModel(actionName) { Advice = advice, IsSuccess = isSuccess }));
        }

        private void SetResult(ConnectionState state, ErrorType result)
        {
            // A refused login stays the result whatever the port checks find afterwards.
            if (_result == ErrorType.Error && ConnectionStatusViewModel.State == ConnectionState.AuthorizedError)
            {
                return;
            }

            _result = result;
            OnViewThread(() => ConnectionStatusViewModel.State = state);
            DeviceTestingResultChanged?.Invoke(result);
        }

        /// <summary>The status view's lists change on the thread that made the diagnoster (the view's).</summary>
        private void OnViewThread(Action action)
        {
            if (_viewContext == null || _viewContext == SynchronizationContext.Current)
            {
                action();
            }
            else
            {
                _viewContext.Send(state => action(), null);
            }
        }

        private void RaiseOpenTestingResults()
        {
            OpenTestingResults?.Invoke();
        }
    }
}
