using Gardalor;
using ExternalSystemDataSync.SyncStatus;
using System;

/// <summary>
/// Сервис для отправки данных.
/// </summary>
internal interface ISyncStatusProvider : IService {

    /// <summary>
    /// Вернуть статус синхронизации по идентификатору системы.
    /// </summary>
    /// <param name="systemId"></param>
    /// <returns></returns>
    SynchronizationStatusWithShortDescription GetSyncStatus(Guid systemId);
}
