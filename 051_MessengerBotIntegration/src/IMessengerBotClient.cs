using System;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegrationDTO;

/// <summary>
/// This is the contract for a live link to the bot backend; send methods only work after
/// SendHeartbeatAsync has connected.
/// </summary>
public interface IMessengerBotClient
{
    event Action IsConnectedValueChanged;

    bool IsConnected { get; }

    /// <summary>
    /// This (re)creates and starts the hub connection and drops any existing one first.
    /// </summary>
    Task SendHeartbeatAsync();

    /// <summary>
    /// This stops the connection without triggering the automatic reconnect.
    /// </summary>
    Task DisconnectAsync();

    /// <summary>
    /// Удалить систему из сервиса бота
    /// </summary>
    Task CancelChannelAsync(Guid systemToken);

    /// <summary>
    /// Отправить кадр
    /// </summary>
    Task SendFrameAsync(FrameWithSystemToken frame);

    /// <summary>
    /// Попытаться отправить конфиг на бот сервер
    /// </summary>
    Task<bool> TrySendConfigAsync(CommonConfig commonConfig);

    /// <summary>
    /// Отправить данные о сервере
    /// </summary>
    Task HandleServerInfoAsync(ServerInfoResponse result);

    /// <summary>
    /// Отправить информацию о системе
    /// </summary>
    /// <param name="parameters"></param>
    Task SendMonitoringEventAsync(SystemMonitoringEvent parameters);

    /// <summary>
    /// Отправить сообщение пользователю
    /// </summary>
    Task SendNotificationAsync(Notification parameters);
}
