using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.Util.TaskUtility;

/// <summary>
/// Runs the bot service link while the common config has the integration on (a system signed in):
/// at the server's start and on each config change it connects and sends the config, and when the
/// integration is turned off it deletes the system from the bot service and disconnects.
/// </summary>
internal class MessengerBotServiceStarter : IService, IStartable, ILifecycleService
{
    private readonly IMessengerBotClient _messengerBotClient;
    private readonly ICommonConfigReader _commonConfigReader;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("MessengerBotService");
    private Guid _connectedSystemToken;

    public MessengerBotServiceStarter(IMessengerBotClient messengerBotClient, ICommonConfigReader commonConfigReader)
    {
        _messengerBotClient = messengerBotClient;
        _commonConfigReader = commonConfigReader;
    }

    public void Start()
    {
        _commonConfigReader.ConfigOnServerChanged += StartServices;
        StartServices();
    }

    public void Stop()
    {
        _commonConfigReader.ConfigOnServerChanged -= StartServices;
        StopServices();
    }

    public void StartServices()
    {
        TaskLauncher.LaunchTask(async () =>
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            if (!config.IsBotServiceIntegrationActive())
            {
                if (_connectedSystemToken != Guid.Empty)
                {
                    await _messengerBotClient.CancelChannelAsync(_connectedSystemToken);
                    await _messengerBotClient.DisconnectAsync();
                    _connectedSystemToken = Guid.Empty;
                }
                return;
            }
            if (_connectedSystemToken != config.BotServiceSettings.SystemToken || !_messengerBotClient.IsConnected)
            {
                await _messengerBotClient.SendHeartbeatAsync();
                _connectedSystemToken = config.BotServiceSettings.SystemToken;
            }
            if (!await _messengerBotClient.TrySendConfigAsync(config))
            {
                _logger.LogError("The bot service did not take the config");
            }
        }, "The bot service link could not be started");
    }

    public void StopServices()
    {
        if (_connectedSystemToken != Guid.Empty)
        {
            TaskLauncher.RunTaskSynchronously(async () =>
            {
                await _messengerBotClient.DisconnectAsync();
                return true;
            });
            _connectedSystemToken = Guid.Empty;
        }
    }
}
