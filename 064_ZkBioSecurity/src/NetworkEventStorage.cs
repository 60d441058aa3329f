using System;
using ZkBioSecurity.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Хранилище событий для обработки дубликатных событий при одинаковом Id.
/// Хранит последние события и EventTime для корректной работы курсора.
/// </summary>
internal class SyncState
{
    /// <summary>
    /// The first window starts five seconds before the state object is created, in local time.
    /// </summary>
    public DateTime LastSyncTime { get; private set; } = DateTime.Now - TimeSpan.FromSeconds(5);

    private readonly List<AccessEventRecord> _cachedEvents = new List<AccessEventRecord>();

    public List<AccessEventRecord> CachedEvents => _cachedEvents;

    /// <summary>
    /// Обновляет EventTime по событию
    /// </summary>
    public void RecordEventTime(AccessEventRecord networkEvent)
    {
        var eventTime = DateTimeHelper.ParseLocal(networkEvent.EventTime);
        LastSyncTime = eventTime;
    }

    /// <summary>
    /// Установить список последних событий
    /// </summary>
    public void StoreEvents(List<AccessEventRecord> networkEvents)
    {
        // An empty batch keeps the old cache and cursor, so the next call queries the same window
        // again.
        if (!networkEvents.Any()) return;

        CachedEvents.Clear();
        CachedEvents.AddRange(networkEvents);
        
        // Сдвинуть EventTime на 1 мс вперёд
        LastSyncTime = LastSyncTime.AddMilliseconds(1);
    }
}

internal class NetworkEventController
{
    private readonly TransactionClient _transactionClient;
    private readonly SyncState _storage;
    public NetworkEventController(TransactionClient transactionClient, SyncState storage)
    {
        _transactionClient = transactionClient;
        _storage  = storage;
    }

    /// <summary>
    /// Получает события из API и обрабатывает дубликаты
    /// </summary>
    public async Task<List<AccessEventRecord>> GetNewEventsAsync(CancellationToken cancellationToken)
    {
        // Получаем события для фиксированного диапазона +1 день
        var startTime = _storage.LastSyncTime;
        // The window is one day wide; events beyond it are picked up only after the cursor
        // advances.
        var endTime = _storage.LastSyncTime.AddDays(1);

        var networkEvents = await _transactionClient.GetEventsAsync(startTime, endTime, cancellationToken);
        
        // Фильтруем события - оставляем только новые
        var newEvents = new List<AccessEventRecord>();
        
        foreach (var eventDto in networkEvents)
        {
            // Пропускаем, если событие уже было обработано (дубликат по ID или не новее курсора)
            if (!IsNewEvent(eventDto))
            {
                continue;
            }
            
            // Обновляем хранилище новым событием
            _storage.RecordEventTime(eventDto);
            newEvents.Add(eventDto);
        }
        
        // Сохраняем обработанные события
        _storage.StoreEvents(newEvents);
        return newEvents;
    }

    /// <summary>
    /// Проверяет, является ли событие новым
    /// </summary>
    public bool IsNewEvent(AccessEventRecord eventDto)
    {
        // The Id check only covers the last non-empty batch, since that list is replaced, not
        // grown.
        if (_storage.CachedEvents.Any(e => e.Id == eventDto.Id))
        {
            return false;
        }

        var eventTime = DateTimeHelper.ParseLocal(eventDto.EventTime);
        // Times have whole seconds: an event at the cursor time is new unless its Id was taken, so
        // several transactions of one second all pass.
        return eventTime >= _storage.LastSyncTime;
    }
}
