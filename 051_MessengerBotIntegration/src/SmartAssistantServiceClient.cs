/*
 * Keeps a SignalR hub connection to the smart assistant service, receives "ProcessRequest" calls
 * from it and sends the results back through the same hub proxy. ConnectAsync and DisconnectAsync
 * run one at a time under a semaphore, and they build or tear down the shared connection, the
 * proxy and the event subscriptions. Whenever the connection enters the Connected state, the
 * current configuration and the supported command list are pushed to the service, with a few
 * retries. A one-shot two-minute timer, restarted by connecting and by those pushes, disconnects
 * the session when it elapses. A configuration change on the server reconnects, and application
 * shutdown disconnects.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.Util.TaskUtility;
using MessengerBotIntegration.SmartAssistant;
using MessengerBotIntegration.SmartAssistant.Types;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using System.Timers;
using Gardalor.Util;
using Timer = System.Timers.Timer;

/// <summary>
/// Each request processor is given this instance as its client, so processors reply through
/// SendAsync or HandleServerResponseAsync here.
/// </summary>
internal class SmartAssistantServiceClient : IService, ISmartAssistantClient
{
    private readonly ServiceUrlProvider2 _servicesUrlsHolder;

    private readonly ISingleServerConfigReader _singleServerConfigReader;

    private readonly ISmartAssistantRequestHandler _smartAssistantRequestProcessorProvider;
    private readonly IConfigProvider _multiServerConfigProvider;
    /// <summary>
    /// Allows one holder at a time, so connect and disconnect never interleave.
    /// </summary>
    private readonly SemaphoreSlim _sessionLocker = new SemaphoreSlim(1, 1);

    private HubConnection _connection;
    private IHubProxy _hubProxy;
    private const int SessionTimeExtensionInterval = 120000;    //2 minutes
    /// <summary>
    /// Created lazily by ExtendSessionTime and set back to null by DisposeTimeExtensionTimer, so a
    /// later connect builds a fresh one.
    /// </summary>
    private Timer _sessionTimeExtensionTimer;

    private readonly IMcLogger _mcLogger = DefaultLoggerHost.Logger;
    private readonly IMcLogger _smartAssistantLogger = DefaultLoggerHost.SmartAssistantLogger;

    public SmartAssistantServiceClient(ServiceUrlProvider2 servicesUrlsHolder, ISingleServerConfigReader singleServerConfigReader,
		ISmartAssistantRequestHandler smartAssistantRequestProcessorProvider, ICommonConfigController commonConfigController,
        AppTerminator appTerminator, IConfigProvider multiServerConfigProvider)
    {
        _servicesUrlsHolder = servicesUrlsHolder;
        _smartAssistantRequestProcessorProvider = smartAssistantRequestProcessorProvider;
        _multiServerConfigProvider = multiServerConfigProvider;
        _singleServerConfigReader = singleServerConfigReader;
        appTerminator.AddMessageHandlerAsync(OnStopping);
        commonConfigController.ConfigOnServerChanged += OnConfigOnServerChanged;
    }

    /// <summary>
    /// True only when a connection object exists and reports Connected; a connecting or
    /// reconnecting connection counts as not connected.
    /// </summary>
    private bool IsConnected
    {
        get { return _connection != null && _connection.State == ConnectionState.Connected; }
    }

    /// <summary>
    /// Failures are logged and not rethrown, so the returned task does not show whether the
    /// connection started.
    /// </summary>
    public async Task ConnectAsync()
    {
        string url = _servicesUrlsHolder.SmartAssistantUrl;

        try
        {
            await _sessionLocker.WaitAsync();
            // A live connection is reused; the call only restarts the idle countdown.
            if (IsConnected)
            {
                ExtendSessionTime();
                return;
            }

            var serverId = _singleServerConfigReader.TryGetServerId();
            var systemToken = _multiServerConfigProvider.GetInstanceId();

            // The server id and instance id go in the query string, and restarts from
            // OnConnectionClosedAsync reuse this same connection and query.
            var queryString = new System.Collections.Generic.Dictionary<string, string> { { "ServerId", serverId.ToString() }, { "SystemToken", systemToken.ToString() }};

            // Handlers are removed before disposing, so the old connection's Closed event cannot
            // schedule a restart of the connection being replaced.
            if (_connection != null)
            {
                _connection.Closed -= OnConnectionClosedAsync;
                _connection.Reconnected -= OnConnectionRestoration;
                _connection.StateChanged -= OnConnectionStateChanged;
                _connection.Dispose();
            }

            _connection = new HubConnection(url, queryString);
            // With this SignalR client, hub proxies have to be created before Start is called.
            _hubProxy = _connection.CreateHubProxy("SmartAssistantCommunicationHub");
            _hubProxy.On<SmartAssistantRequest>("ProcessRequest", OnMessengerServiceRequestAsync);

            _connection.Closed += OnConnectionClosedAsync;
            _connection.Reconnected += OnConnectionRestoration;
            _connection.StateChanged += OnConnectionStateChanged;

            // Start moves the state into Connected, which raises StateChanged and so launches the
            // config and capability pushes.
            await _connection.Start();
            ExtendSessionTime();

            Console.WriteLine(@"%%% Smart assistant service integration running.");
            LoggerFactory.Instance().LogInfo(@"%%% Smart assistant service integration running.");
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Error connecting to service, URL: " + url + " (C7D12E8C-E3A9-4599-BF04-1714E252251B)");
        }
        finally
        {
            _sessionLocker.Release();
        }
    }

    /// <summary>
    /// Only a live connection is torn down; the disposed object stays in _connection until the next
    /// ConnectAsync replaces it.
    /// </summary>
    public async Task DisconnectAsync()
    {
        try
        {
            await _sessionLocker.WaitAsync();
            if (!IsConnected)
                return;

            DisposeTimeExtensionTimer();
            // Detaching Closed before Dispose keeps the teardown from triggering the delayed
            // restart in OnConnectionClosedAsync.
            _connection.Closed -= OnConnectionClosedAsync;
            _connection.Reconnected -= OnConnectionRestoration;
            _connection.StateChanged -= OnConnectionStateChanged;
            _connection.Dispose();
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Error breaking connections with service (7A0168BA-A5EF-4574-80A6-A2BC4EDBE78D)");
        }
        finally
        {
            _sessionLocker.Release();
        }
    }

    /// <summary>
    /// The response is serialized to a JSON string before the call, whereas SendAsync hands its
    /// object to the hub proxy as is.
    /// </summary>
    public async Task HandleServerResponseAsync(ServerResponse response)
    {
        var apiMethod = SmartAssistantMethodMapper.GetApiMethod(SmartAssistantMethod.PostServerResponse);
        string value = JsonConvert.SerializeObject(response);
        await _hubProxy.Invoke(apiMethod.Value, value);
    }

    public async Task SendAsync<TResponse>(SmartAssistantMethod smartAssistantMethod, TResponse responseObject)
    {
        var apiMethod = SmartAssistantMethodMapper.GetApiMethod(smartAssistantMethod);
        await _hubProxy.Invoke(apiMethod.Value, responseObject);
    }

    /// <summary>
    /// Runs as async void from the hub callback, so every exception is caught here; an escaping one
    /// would have no awaiting caller.
    /// </summary>
    private async void OnMessengerServiceRequestAsync(SmartAssistantRequest request)
    {
        try
        {
            _smartAssistantLogger.LogDebug("SmartAssistantService, request " + request.Type + " received");

            var smartAssistantRequestProcessor = _smartAssistantRequestProcessorProvider.CreateRequestProcessor(request, this);
            // The processor's work runs on a thread-pool task, and the handler awaits it before
            // logging success.
            await Task.Run(async () => await smartAssistantRequestProcessor.ProcessRequestAsync());

            _smartAssistantLogger.LogDebug("SmartAssistantService, request " + request.Type + "  processed successfully");
        }
        catch (Exception exc)
        {
            _smartAssistantLogger.LogException(exc, "Error processing request " + request.Type + ". (DC677C9D-6AEE-4C54-812C-4596914C63DC)");
        }
    }

    /// <summary>
    /// After a close, restarts the same connection object after a random delay drawn with bounds
    /// 5000 and 15000 ms; it runs outside the session lock, makes one attempt and only logs a
    /// failure.
    /// </summary>
    private async void OnConnectionClosedAsync()
    {
        string url = _servicesUrlsHolder.SmartAssistantUrl;

        try
        {
            await Task.Delay(RandomHelper.GetRandomNumber(5000, 15000));

            await _connection.Start();
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Error connecting to service, URL: " + url + " (C7D12E8C-E3A9-4599-BF04-1714E252251B)");
        }
    }

    /// <summary>
    /// Starts the configuration and capability pushes as two separate background tasks, so neither
    /// waits for the other.
    /// </summary>
    private void OnConnectionRestoration()
    {
        TaskLauncher.LaunchTask(async () => await UpdateConfigAsync(), "Exception during task execution");

        TaskLauncher.LaunchTask(async () => await UpdateCompatibilityAsync(), "Exception during task execution");
    }

    /// <summary>
    /// Reacts to any transition into Connected, including the first one made by Start in
    /// ConnectAsync, so the pushes also happen on a fresh connection and not only on Reconnected.
    /// </summary>
    private void OnConnectionStateChanged(StateChange state)
    {
        if (state.NewState == ConnectionState.Connected)
            OnConnectionRestoration();
    }

    /// <summary>
    /// AutoReset is false, so the timer fires once, 120000 ms after the latest call; Stop then
    /// Start restarts the full interval. Example: calls at 0 s and 90 s make it fire at 210 s.
    /// </summary>
    private void ExtendSessionTime()
    {
        if (_sessionTimeExtensionTimer == null)
        {
            _sessionTimeExtensionTimer = new Timer(SessionTimeExtensionInterval)
            {
                Enabled = false,
                AutoReset = false
            };

            _sessionTimeExtensionTimer.Elapsed += OnSessionExtensionIntervalPassed;
        }

        _sessionTimeExtensionTimer.Stop();
        _sessionTimeExtensionTimer.Start();
    }

    private void DisposeTimeExtensionTimer()
    {
        if (_sessionTimeExtensionTimer == null)
            return;

        _sessionTimeExtensionTimer.Elapsed -= OnSessionExtensionIntervalPassed;
        _sessionTimeExtensionTimer.Stop();
        _sessionTimeExtensionTimer.Dispose();
        _sessionTimeExtensionTimer = null;
    }

    /// <summary>
    /// When the interval passes with no further extension, the session is closed in the background.
    /// </summary>
    private void OnSessionExtensionIntervalPassed(object sender, ElapsedEventArgs e)
    {
        TaskLauncher.LaunchTask(async () => await DisconnectAsync(), "Exception during task execution");
    }

    /// <summary>
    /// Shutdown hook registered in the constructor; the integer argument is ignored.
    /// </summary>
    private async void OnStopping(int _)
    {
        await DisconnectAsync();
    }

    private async void OnConfigOnServerChanged()
    {
        await ReconnectAsync();
    }

    /// <summary>
    /// Skipped when disconnected; otherwise it restarts the idle countdown and reloads the
    /// configuration before reading it, so the push carries current values.
    /// </summary>
    private async Task UpdateConfigAsync()
    {
        try
        {
            if (IsConnected)
            {
                ExtendSessionTime();
                _multiServerConfigProvider.ReloadConfig();
                CommonConfig commonConfig = _multiServerConfigProvider.GetFullConfig();
                // The bound is inclusive, so up to four attempts are made (i from 0 to 3),
                // stopping at the first attempt the service confirms with true.
                for (var i = 0; i <= 3; i++)
                {
                    if (await TrySendConfigAsync(commonConfig))
                    {
                        break;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Could not update the service configuration (DD158FC0-CBEA-4E73-9230-F5460A0664DD)");
        }
    }

    /// <summary>
    /// Returns false both when the service answers false and when building or sending fails, so the
    /// caller retries both cases alike. The service receives a messenger-format copy of the config
    /// with the instance id, plus a plugin configuration built from the same source.
    /// </summary>
    private async Task<bool> TrySendConfigAsync(CommonConfig commonConfig)
    {
        try
        {
            var pluginsConfiguration = PluginConfigurationFactory.Construct(commonConfig);
            var systemToken = _multiServerConfigProvider.GetInstanceId();

            var configWithSystemToken = new ConfigWithSystemToken()
            {
                SystemToken = systemToken,
                Config = MessengerConfigConverter.ConvertToMessengerConfig(commonConfig)
            };
            var updateConfigsMethod = SmartAssistantMethodMapper.GetApiMethod(SmartAssistantMethod.UpdateConfigs);
            return await _hubProxy.Invoke<bool>(updateConfigsMethod.Value, configWithSystemToken, pluginsConfiguration);
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Error sending configuration (95A4C447-6EA3-4DEE-9072-EA5D464E6B47)");
        }
        return false;
    }

    private async Task UpdateCompatibilityAsync()
    {
        try
        {
            if (IsConnected)
            {
                ExtendSessionTime();
                // Up to three attempts (i from 0 to 2), stopping at the first true.
                for (var i = 0; i < 3; i++)
                {
                    if (await TrySendCapabilitiesAsync())
                    {
                        break;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Unable to update compatibility information on the service (C6BF8CDB-A72E-4B35-ADC9-AF358B5BA06F)");
        }
    }

    /// <summary>
    /// Sends the instance id and the archive fragment command list; any exception becomes false so
    /// the loop above can retry.
    /// </summary>
    private async Task<bool> TrySendCapabilitiesAsync()
    {
        try
        {
            var systemToken = _multiServerConfigProvider.GetInstanceId();
            var commands = HttpActionOrders.ArchiveFragmentCommandList();
            var updateCapabilitiesMethod = SmartAssistantMethodMapper.GetApiMethod(SmartAssistantMethod.UpdateServerCapabilities);
            return await _hubProxy.Invoke<bool>(updateCapabilitiesMethod.Value, systemToken, commands);
        }
        catch (Exception ex)
        {
            _mcLogger.LogException(ex, "Error sending supported commands");
        }
        return false;
    }

    /// <summary>
    /// Only an already connected client is cycled, so a config change does not reopen a session
    /// that timed out or was stopped. DisconnectAsync and ConnectAsync each take the lock
    /// separately, so another caller can run between them.
    /// </summary>
    private async Task ReconnectAsync()
    {
        try
        {
            if (IsConnected)
            {
                await DisconnectAsync();
                await ConnectAsync();
            }
        }
        catch (Exception exc)
        {
            _mcLogger.LogException(exc, "Error with reconnecting to the service.(E2260F4A-976B-497A-862F-B50892BEF3D7)");
        }
    }
}
