using System.Collections.Generic;
using Gardalor;
using Gardalor.MobilePush;

/// <summary>
/// Сервис, необходимый для реализации регистрации устройств для получения пуш уведомлений
/// </summary>
public interface IMobilePushService : IService
{
    /// <summary>
    /// Список устройств, зарегистрированных в PUSH уведомлениях
    /// </summary>
    /// <value>
    /// Список устройств
    /// </value>
    IEnumerable<MobilePushDeviceInfo> RegisteredDevices { get; }

    /// <summary>
    /// The registered, blocked and removal checks all take the same device info.
    /// </summary>
    bool IsDeviceRegistered(MobilePushDeviceInfo info);

    /// <summary>
    /// The outcome of removal is returned as a bool.
    /// </summary>
    bool TryRemoveDevice(MobilePushDeviceInfo info);

    /// <summary>
    /// Blocked status is queried separately from registration.
    /// </summary>
    bool IsDeviceBlocked(MobilePushDeviceInfo info);
}
