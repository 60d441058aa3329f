/*
 * Maintains a SignalR hub connection to the bot server and relays data both ways.
 * SendHeartbeatAsync must run first: it drops any earlier connection, builds a new one from the
 * single-server config, registers the incoming "ProcessRequest" handler and starts the connection.
 * Only after that are the hub proxy calls usable: sending frames, config, server info, monitoring
 * events and notifications. Incoming requests are handed to a sender from the request handler
 * factory, which gets this instance back so it can answer through the same connection.
 * Connection-state changes raise IsConnectedValueChanged, and an unexpected close restarts the
 * connection after a random delay.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegrationDTO;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;
using Microsoft.AspNet.SignalR.Client;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Служба бота мессенджера
/// </summary>
internal partial class MessengerBotService : IService, IMessengerBotClient
{
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly ServiceUrlProvider2 _servicesUrlsHolder;
    private readonly ProxyFactory _proxyFactory;
    private readonly IMessengerRequestHandlerFactory _messengerRequestProcessorProvider;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("MessengerBotService");

    private HubConnection _hubConnection;
    private IHubProxy _hubProxy;
    
    /// <summary>
    /// Таймаут перед попыткой переподключения
    /// </summary>
    private const int ReconnectionPeriodMinMs = 5000;

    /// <summary>
    /// Таймаут перед попыткой переподключения
    /// </summary>
    private const int ReconnectionPeriodMaxMs = 15000;

    private readonly ServiceExceptionLogger _exceptionsHolder;

    /// <summary>
    /// Событие изменения статуса соединения с сервером
    /// </summary>
    public event Action IsConnectedValueChanged;

    /// <summary>
    /// Подключен к серверу бота
    /// </summary>
    public bool IsConnected
    {
        // False both before the first SendHeartbeatAsync and while the connection is connecting,
        // reconnecting or disconnected.
        get { return _hubConnection != null && _hubConnection.State == ConnectionState.Connected; }
    }
    
    public MessengerBotService(ISingleServerConfigReader singleServerConfigReader, ServiceUrlProvider2 servicesUrlsHolder, ProxyFactory proxyFactory, IMessengerRequestHandlerFactory messengerRequestProcessorProvider)
    {
        if (singleServerConfigReader == null)
        {
            throw new ArgumentNullException("singleServerConfigReader");
        }
        _singleServerConfigReader = singleServerConfigReader;
        _servicesUrlsHolder = servicesUrlsHolder;
        _proxyFactory = proxyFactory;
        _messengerRequestProcessorProvider = messengerRequestProcessorProvider;
        // The exception logger receives 60000*10 = 600000 as its second argument.
        const int moreThanTwoAttemptsPerMinute = 60000*10;
        _exceptionsHolder = new ServiceExceptionLogger("MessengerBotService", moreThanTwoAttemptsPerMinute, false);
    }

    /// <summary>
    /// Инициализировать и подключить сервис
    /// </summary>
    public async Task SendHeartbeatAsync()
    {
        // Tearing down the old connection first also unsubscribes its Closed handler, so stopping
        // it does not start the automatic restart.
        if (_hubConnection != null)
        {
            await DisconnectAsync();
        }

        var serverId = _singleServerConfigReader.TryGetServerId();

        CommonConfig commonConfig = _singleServerConfigReader.TryGetSingleServerConfig().Config;

        BotServiceSettings botSettings = commonConfig.BotServiceSettings;
        // The bot server identifies the caller by these query-string values, so both must be in
        // place before the connection is created.
        var queryString = new Dictionary<string, string>
        {
            { "ServerId", serverId.ToString() },
            { "SystemToken", botSettings.SystemToken.ToString() }
        };

        _hubConnection = new HubConnection(_servicesUrlsHolder.BotUrl, queryString);
        _hubConnection.Headers.Add("Authorization", BasicAuthHeader.CreateAuthenticationString(botSettings.CompanyAccount.UserName, botSettings.CompanyAccount.PasswordHash));
        _hubConnection.Proxy = _proxyFactory.GetProxy(botSettings.ProxySettings);
        _hubProxy = _hubConnection.CreateHubProxy("VideoSurveillanceServerCommunicationHub");

        // Handlers are registered before Start so that no request arriving right after connecting
        // is missed.
        _hubProxy.On<MessengerRequest>(
                "ProcessRequest",
                ProcessRequestAsync);

        _hubConnection.Closed += OnConnectionClosed;

        _hubConnection.Reconnected += () =>
        {
            HandleIsConnectedValueChanged();
        };

        // Raises the event when the connection becomes Connected from any state except
        // Reconnecting, or when it leaves Connected. For example, Connecting to Connected raises
        // it and Connected to Reconnecting raises it. Reconnecting to Connected does not; the
        // Reconnected handler above covers that case, so it is raised once.
        _hubConnection.StateChanged += change =>
        {
            if ((change.NewState == ConnectionState.Connected && change.OldState != ConnectionState.Reconnecting)
                || change.OldState == ConnectionState.Connected)
            {
                HandleIsConnectedValueChanged();
            }
        };

        await _hubConnection.Start();

        Guid systemToken = botSettings.SystemToken;
        string message = "%%% Bot service integration running.";
        Console.WriteLine(message);
        LoggerFactory.Instance().LogInfo($"{message} System token {systemToken}");
    }

    /// <summary>
    /// При разрыве соединения с ботом через случайный интервал пытаемся заново установить соединение
    /// </summary>
    private async void OnConnectionClosed()
    {
        try
        {
            // Waits a random time between the two reconnection bounds, 5000 and 15000 ms. This
            // spreads out restart attempts instead of retrying at once.
            await Task.Delay(RandomHelper.GetRandomNumber(ReconnectionPeriodMinMs, ReconnectionPeriodMaxMs));
            await _hubConnection.Start();
        }
        catch (Exception exception)
        {
            // The handler is async void, so any failure is caught here; otherwise it would surface
            // on the caller's context instead of a task.
            _exceptionsHolder.AddException("Reconnection", exception, "Error occured while trying to re-establish connection to bot service.", false);
        }
    }
    
    private void HandleIsConnectedValueChanged()
    {
        // Copying the delegate first keeps a handler removed between the null check and the call
        // from causing a null invocation.
        var handler = IsConnectedValueChanged;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Needs a connection created by SendHeartbeatAsync. The Closed handler is removed before Stop
    /// so a deliberate disconnect does not schedule a reconnect.
    /// </summary>
    public async Task DisconnectAsync()
    {
        _hubConnection.Closed -= OnConnectionClosed;
        await TaskLauncher.RunLongRunningTaskAsync(() => _hubConnection.Stop(), "Exception during task execution");
    }

    public async Task CancelChannelAsync(Guid systemToken)
    {
        try
        {
            // Unlike the other hub calls in this class, failures here are logged and swallowed, so
            // callers never see an exception.
            await _hubProxy.Invoke("DeleteSystem", systemToken);
        }
        catch (Exception exception)
        {
            _logger.LogException(exception,
                $"Error occured while deleting system {systemToken} from bot service");
        }
    }

    /// <summary>
    /// Обработка запросов
    /// </summary>
    private async void ProcessRequestAsync(MessengerRequest request)
    {
        try
        {
            string parametersAsString = GetParametersAsString(request.Parameters);
            _logger.LogInfo($"MessengerBotService, request {request.Type} with parameters: {parametersAsString} received");
            // The factory picks a sender by request type and receives this service so the sender
            // can reply through the client methods. Any failure, including one in
            // GetParametersAsString, is caught and logged below.
            await _messengerRequestProcessorProvider.CreateMessengerRequestSender(request.Type, this).SendMessengerRequestAsync(request);
            _logger.LogInfo($"MessengerBotService, request {request.Type} with parameters: {parametersAsString} processed successfully");
        }
        catch (Exception exception)
        {
            _logger.LogException(exception, exception.Message);
        }
    }

    private string GetParametersAsString(MessengerRequestParameters parameters)
    {
        var sb = new StringBuilder();

        // Produces two newline-terminated lines, for example "ChannelId 3" followed by the frame
        // time, used only for logging.
        sb.AppendLine($"ChannelId {parameters.ChannelId}");
        sb.AppendLine($"FrameTime {parameters.FrameTime}");

        return sb.ToString();
    }

    /// <summary>
    /// Попытаться отправить конфиг на бот сервер
    /// </summary>
    /// <param name="commonConfig"></param>
    public async Task<bool> TrySendConfigAsync(CommonConfig commonConfig)
    {
        var configWithSystemToken = new ConfigWithSystemToken
        {
            SystemToken = commonConfig.BotServiceSettings.SystemToken,
            Config = commonConfig.ConvertToMessengerConfig()
        };
        // The result is the bool the hub returns; connection or invocation errors are not caught
        // here and propagate to the caller.
        var result = await _hubProxy.Invoke<bool>("UpdateConfig", configWithSystemToken);
        return result;
    }

    /// <summary>
    /// Отправить данные о сервере
    /// </summary>
    public async Task HandleServerInfoAsync(ServerInfoResponse result)
    {
        await _hubProxy.Invoke("PostServerInfo", result);
    }

    /// <summary>
    /// Отправить информацию о системе
    /// </summary>
    /// <param name="parameters"></param>
    public async Task SendMonitoringEventAsync(SystemMonitoringEvent parameters)
    {
        await _hubProxy.Invoke("PostSystemEvent", parameters);
    }

    /// <summary>
    /// Отправить сообщение пользователю
    /// </summary>
    /// <param name="parameters"></param>
    public async Task SendNotificationAsync(Notification parameters)
    {
        await _hubProxy.Invoke("SendMessage", parameters);
    }

    /// <summary>
    /// Отправить кадр
    /// </summary>
    /// <param name="frame"></param>
    public async Task SendFrameAsync(FrameWithSystemToken frame)
    {
        await _hubProxy.Invoke("PostFrame", frame);
    }
}
