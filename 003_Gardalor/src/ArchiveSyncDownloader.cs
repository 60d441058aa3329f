using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Archiving.ExternalSync;
using Gardalor.DataBase;
using Gardalor.RealTimeFrameProviding;
using Macroscop;

/// <summary>
/// Синхронизация каналов
/// </summary>
internal class ArchiveSyncDownloader
{
    /// <summary>
    /// Формат вывода дат
    /// </summary>
    private const string DateFormat = "yyyy-MM-ddTHH:mm:ss.fff";

    /// <summary>
    /// Ожидание готовности кадра из очереди в записи архива в мили секундах
    /// </summary>
    private const int FrameWaitTimeoutMs = 500;

    /// <summary>
    /// Максимальный "простой" потока синхронизации, после которого попытка синхронизации считается не удачной, в мили секундах
    /// </summary>
    private const int MaxIdleTimeMs = 120000; // 2 min in milliseconds

    /// <summary>
    /// Интервал, который можно синхронизировать, мс
    /// </summary>
    private const int MaxSyncIntervalMs = 300000; // 5 min in milliseconds

    /// <summary>
    /// Вместимость очереди полученных кадров
    /// </summary>
    private const int QueueCapacity = 6000;

    /// <summary>
    /// Имя журнала синхронизации
    /// </summary>
    private const string LoggerName = "ReplicationDownloader";

    /// <summary>
    /// Интервал журнала синхронизации, мс
    /// </summary>
    private const int LoggerIntervalMs = 30000;

    /// <summary>
    /// ИД канала архива, который синхронизируется
    /// </summary>
    private readonly Guid _channelId;

    /// <summary>
    /// Работа с интервалами на синхронизацию, синхронизирован интервал и т. д.
    /// </summary>
    private readonly IIntervalQueue _intervalQueue;

    /// <summary>
    /// Скачивание потока архива из внешнего архива
    /// </summary>
    private readonly IFrameSource _frameSource;

    /// <summary>
    /// Источник времени начала синхронизации
    /// </summary>
    private readonly IStartTimeSource _startTimeSource;

    /// <summary>
    /// Архив, в который записываются синхронизированные кадры
    /// </summary>
    private readonly IFrameArchive _frameArchive;

    /// <summary>
    /// Очередь полученных кадров от источника
    /// </summary>
    private readonly DataQueue<RawFrameWrapper> _sourceDataQueue;

    /// <summary>
    /// Журнал синхронизации
    /// </summary>
    private readonly SyncLogger _logger;

    /// <summary>
    /// Журнал синхронизации, сбрасываемый при запуске скачивания
    /// </summary>
    private readonly SyncLogger _startLogger;

    /// <summary>
    /// Время когда были получены(заняты) кадры
    /// </summary>
    private DateTime _lastActivityTime;

    /// <summary>
    /// Время последнего синхронизированного кадра
    /// </summary>
    private DateTime? _lastSyncedFrameTime;

    /// <summary>
    /// Синхронизируемый интервал
    /// </summary>
    private IArchiveInterval _interval;

    /// <summary>
    /// Отбор кадров для записи в архив и состояние скачивания
    /// </summary>
    private IArchiveSaveFilter _saveFilter;

    /// <summary>
    /// Флаг того что данных для архива не было
    /// </summary>
    private bool _noMoreData = false;

    /// <summary>
    /// Обрабатываемы кадр
    /// </summary>
    private RawFrameWrapper _processingFrame;

    /// <summary>
    /// Потоко безопасное получение признака того что достигли конца архива
    /// </summary>
    private volatile bool _endOfArchive;

    /// <summary>
    /// Потоко безопасное получение признака того что получена ошибка в получении
    /// кадров из внешнего архива
    /// </summary>
    private volatile bool _receiveError;

    /// <summary>
    /// Признак перегрузки архива синхронизации
    /// </summary>
    private volatile bool _archiveOverloaded;

    /// <summary>
    /// Признак успешной синхронизации канала
    /// </summary>
    private volatile bool _downloadCompleted;

    /// <summary>
    /// Время последнего синхронизированного кадра
    /// </summary>
    public DateTime? LastSyncedFrameTime => _lastSyncedFrameTime;

    /// <summary>
    /// Канал синхронизирован успешно
    /// </summary>
    public bool IsDownloadCompleted => _downloadCompleted;

    /// <summary>
    /// Возвращает строку, содержащую время последнего синхронизированного кадра, или "null", если значение не определено.
    /// </summary>
    /// <returns>Строка, содержащая время последнего синхронизированного кадра, или "null", если значение не определено.</returns>
    private string LastSyncedFrameTimeText => _lastSyncedFrameTime?.ToLocalTime().ToString(DateFormat) ?? "null";

    public ArchiveSyncDownloader(Guid channelId, IIntervalQueue intervalQueue, IStartTimeSource startTimeSource, IFrameArchive frameArchive, IFrameSource frameSource)
    {
        _channelId = channelId;
        _intervalQueue = intervalQueue;
        _frameSource = frameSource;
        _startTimeSource = startTimeSource;
        _frameArchive = frameArchive;

        // With verbose logging each channel writes to its own log, named after the channel ID;
        // otherwise all channels share one log.
        string loggerName = LoggerName;
        if (Logger.IsVerbose())
        {
            loggerName = loggerName + "_" + channelId.ToString("D");
        }

        _logger = new SyncLogger(loggerName, LoggerIntervalMs, false);
        _startLogger = new SyncLogger(loggerName, LoggerIntervalMs, false);
        _sourceDataQueue = new DataQueue<RawFrameWrapper>(QueueCapacity, false, false);
        _lastSyncedFrameTime = null;

        // Source callbacks only set volatile flags or queue frames; the decisions are made on the
        // thread that calls ProcessNextFrame.
        _frameSource.OnError(OnReceiveError);

        _frameSource.OnDisconnect(OnSourceDisconnected);

        _frameSource.NewFrame += ExternalArchiveFramesReceiverNewFrame;
    }

    /// <summary>
    /// Начинает синхронизации канала с подключенным источником 
    /// </summary>
    /// <returns>true, если скачивание интервала запущено</returns>
    public bool TryStartSync()
    {
        // Every start resets all per-attempt state first, so flags left by a previous attempt
        // cannot end a new one at once.
        StopInternal();

        if (!_intervalQueue.TryDequeue(out _interval))
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " The list with intervals for synchronization is empty.", "", false);
            return false;
        }

        // The start time source is read only on the first start; later starts resume from the last
        // frame actually written.
        if (!_lastSyncedFrameTime.HasValue)
        {
            _lastSyncedFrameTime = _startTimeSource.FirstFrameTime();
        }

        _logger.Write("Channel " + _channelId.ToString("D") + " Old download.",
            "Interval [" + _interval.Start.ToLocalTime().ToString(DateFormat)
            + "   --   " + _interval.End.ToLocalTime().ToString(DateFormat)
            + "]. The time of the last synchronized frame [" + LastSyncedFrameTimeText + "]", true);

        _saveFilter = new DownloadStateTracker(_interval, _lastSyncedFrameTime);

        switch (_saveFilter.State)
        {
            case DownloadedState.Completed:
                _logger.Write("Channel " + _channelId.ToString("D") + " The intrigued cannot be synchronized.", "We delete the interval from the list of now. Interval [" + _interval.Start.ToLocalTime().ToString(DateFormat) + "   ---  " + _interval.End.ToLocalTime().ToString(DateFormat) + "]. Time of the last synchronized frame " + LastSyncedFrameTimeText, true);

                // An interval that is already complete for the last synced frame is still passed
                // to Enqueue so the interval queue can drop it, just as after a normal completion.
                _intervalQueue.Enqueue(_interval);

                _downloadCompleted = true;
                return false;

            default:
                _logger.Write("Channel " + _channelId.ToString("D") + " We position the device from which it is done.",
                    "Request the archive since the time [" + _saveFilter.RequestTime.ToLocalTime().ToString(DateFormat)
                    + "]", true);

                _frameSource.RequestFrom(_saveFilter.RequestTime);

                // Only the start logger is reset, so its interval-limited messages start fresh for
                // each attempt.
                _startLogger.Reset();

                return true;
        }
    }

    /// <summary>
    /// Заканчивает синхронизации канала
    /// </summary>
    public void Stop()
    {
        // The filter is read once before StopInternal sets it to null, so the logged final state
        // belongs to the attempt being stopped.
        IArchiveSaveFilter saveFilter = _saveFilter;

        if (_interval != null)
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " Start the download. ",
                    "Interval ["
                    + _interval.Start.ToLocalTime().ToString(DateFormat) + "  --  "
                    + _interval.End.ToLocalTime().ToString(DateFormat) + "]. Длительность ["
                    + (_interval.End - _interval.Start).TotalSeconds.ToString("F") + " Seconds]. The time of the last synchronized frame ["
                    + LastSyncedFrameTimeText + "]. The status in which sync completed ("
                    + (saveFilter?.State.ToString() ?? "unknown") + ")", true);
        }

        StopInternal();
    }

    /// <summary>
    /// Проверяет, можно ли продолжать синхронизацию: данные для архива ещё ожидаются и простой не превысил допустимое время.
    /// </summary>
    /// <returns>Возвращает true, если синхронизацию можно продолжать, иначе false.</returns>
    public bool ShouldContinueSync()
    {
        // Idle time counts from the last ProcessNextFrame pass that got past the overload check,
        // or from the last StopInternal; after 2 min (120000 ms) with no such pass the attempt
        // ends.
        bool timeExpired = DateBounds.IsExceeded(DateTime.UtcNow, _lastActivityTime, MaxIdleTimeMs, true); // MaxIdleTimeMs = 2 min in milliseconds

        bool canContinue = !_noMoreData && !timeExpired;

        if (!canContinue)
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " Interrupt the synchronization process.", timeExpired ? "Время истекло" : "", true);
        }

        return canContinue;
    }

    /// <summary>
    /// Обрабатывает очередной кадр и записывает готовую порцию кадров в архив
    /// </summary>
    /// <param name="overloaded">Признак перегрузки архива синхронизации</param>
    public void ProcessNextFrame(out bool overloaded)
    {
        // A frame left over from a return on overload is kept here and retried on the next call
        // instead of being lost, so the dequeue only runs when nothing is pending.
        if (_processingFrame == null)
        {
            _processingFrame = _sourceDataQueue.Dequeue(FrameWaitTimeoutMs); // ms
        }

        overloaded = false;

        // The overload check comes after the dequeue but before filtering, so a dequeued frame
        // waits in _processingFrame until the archive can take writes again.
        if (!_frameArchive.CanWrite())
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " The synchronization archive is overloaded.", "", true);

            overloaded = true;
            _archiveOverloaded = true;

            return;
        }

        _archiveOverloaded = false;

        if (_processingFrame != null)
        {
            if (_processingFrame.IsVideoFrame() && !_processingFrame.IsDependentFrame()) // Considering I-frame only
            {
                _logger.Write("Channel " + _channelId.ToString("D") + " I also received frame.", "Frame time [" + _processingFrame.TimeStamp.ToLocalTime().ToString(DateFormat) + "]",
                        _saveFilter.State == DownloadedState.WaitFirstSuitableIFrame);
            }

            _saveFilter.ProcessFrameForArchiveSave(_processingFrame); // обрабатываем кадр минуя очередь
        }

        // End-of-archive flushing is only used when no frame came in this call, so frames still in
        // the queue are handled before the filter is told the source is exhausted.
        bool useEofSyncMode = ((_processingFrame == null) && _endOfArchive);

        if (_saveFilter.QueryFrameForArchiveSave(out var rawFrameWrapperList, useEofSyncMode))
        {
            if (rawFrameWrapperList.Any())
            {
                _logger.Write("Channel " + _channelId.ToString("D") + " Record the portion of frames to the synchronization archive.", "Number of frames in the portion " + $"{rawFrameWrapperList?.Length}. Temporary portion interval [" + rawFrameWrapperList?.First().TimeStamp.ToLocalTime().ToString(DateFormat) + "  --   " + rawFrameWrapperList?.Last().TimeStamp.ToLocalTime().ToString(DateFormat) + "]", false);
            }

            _frameArchive.WriteFramesToArchive(rawFrameWrapperList);

            // Last() assumes QueryFrameForArchiveSave never returns true with an empty portion; an
            // empty array would throw here.
            _lastSyncedFrameTime = rawFrameWrapperList.Last().TimeStamp;
        }

        // Activity is refreshed on every call that gets past the overload check, including calls
        // where no frame arrived within FrameWaitTimeoutMs, so the idle limit only runs out while
        // the archive stays overloaded.
        _lastActivityTime = DateTime.UtcNow;

        if (_saveFilter.State == DownloadedState.Completed)
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " The interval is synchronized.We delete the interval from the list of now.",
                "Interval [" + _interval.Start.ToLocalTime().ToString(DateFormat) + "   --  "
                + _interval.End.ToLocalTime().ToString(DateFormat) + "]. Time of the last synchronized frame " + LastSyncedFrameTimeText, true);

            // A synchronized interval goes back through Enqueue; the log text marks this as the
            // way the interval queue is told to remove it.
            _intervalQueue.Enqueue(_interval);

            _noMoreData = true;

            _downloadCompleted = true;
        }

        if (_saveFilter.State == DownloadedState.LoopErrorDetected)
        {
            var loopInterval = GetLoopInterval();

            _logger.Write("Channel " + _channelId.ToString("D") + " Occurs the loop.Correct list of intervals.",
                "Interval [" + loopInterval.Start.ToLocalTime().ToString(DateFormat) + "   --  " + loopInterval.End.ToLocalTime().ToString(DateFormat) + "]. Time of the last synchronized frame " + LastSyncedFrameTimeText, false);

            // On a loop, at most the first MaxSyncIntervalMs of the interval goes back to the
            // queue and this attempt stops.
            _intervalQueue.Enqueue(loopInterval);

            _noMoreData = true;
        }

        // The attempt stops only when the queue is drained in this call and the source has ended
        // or failed, so buffered frames are always written first.
        if (_processingFrame == null && (_endOfArchive || _receiveError))
        {
            _logger.Write("Channel " + _channelId.ToString("D") + " No frames for synchronization.", "Reason. " + (_receiveError ? "Ошибка приема кадров из источника." : "") + (_endOfArchive ? "Достигли конца архива в источнике." : ""), false);

            _noMoreData = true;
        }

        // Clearing here is what lets the next call dequeue; the only path that keeps the frame is
        // the overload return above.
        _processingFrame = null;
    }

    /// <summary>
    /// Limits a looping interval to MaxSyncIntervalMs from its start; for example, a 12 min
    /// interval starting at 10:00 becomes 10:00 to 10:05, while a 3 min interval is returned
    /// unchanged.
    /// </summary>
    private IArchiveInterval GetLoopInterval()
    {
        // Duration() makes the comparison work even if End lies before Start.
        if ((_interval.End - _interval.Start).Duration() > TimeSpan.FromMilliseconds(MaxSyncIntervalMs))
        {
            return new SyncInterval(_interval.Start, _interval.Start + TimeSpan.FromMilliseconds(MaxSyncIntervalMs));
        }
        else
        {
            return _interval;
        }
    }

    private void ExternalArchiveFramesReceiverNewFrame(RawFrameWrapper frame)
    {
        // Reaching one below capacity is treated as a receive error rather than blocking, so the
        // next frames are dropped and ProcessNextFrame ends the attempt once the queue is empty.
        if (_sourceDataQueue.Count + 1 >= QueueCapacity)
        {
            _receiveError = true; // сигнализируем о проблеме с получением кадров
        }

        // Once an error or end of archive is flagged, late frames are discarded so they cannot
        // enter a queue that the current attempt is already finishing.
        if (_receiveError || _endOfArchive) return;

        _sourceDataQueue.Enqueue(frame); // сигнализируем о получении кадра

        var saveFilter = _saveFilter;

        // The capture compares the reference so the wait ends once StopInternal or TryStartSync
        // replaces the filter; without it a source thread could spin forever on a stale session.
        while (saveFilter == _saveFilter)
        {
            // This throttles the source thread: it sleeps while the archive is overloaded, or
            // while the queue holds at least SyncSettings.MinQueuedFrames frames with an I-frame
            // among them, so the writer can drain the queue before more frames arrive.
            if (!(_archiveOverloaded || _sourceDataQueue.Count >= SyncSettings.MinQueuedFrames
                && _sourceDataQueue.PositiveConditionCount(wrapper => wrapper.IsVideoFrame() && !wrapper.IsDependentFrame()) > 0)) // Considering I frame only
            {
                break;
            }
            Thread.Sleep(10);
        }
    }

    private void OnReceiveError()
    {
        _receiveError = true;
    }

    private void OnSourceDisconnected()
    {
        _endOfArchive = true;
    }

    /// <summary>
    /// The source is stopped before the queue is cleared so no new frames from the old request
    /// arrive after the reset.
    /// </summary>
    private void StopInternal()
    {
        _frameSource.Stop();

        _sourceDataQueue.Clear();

        _endOfArchive = false;
        _receiveError = false;

        _interval = null;
        _saveFilter = null;
        // Idle time restarts from now so a fresh attempt is not counted as already idle.
        _lastActivityTime = DateTime.UtcNow;

        _noMoreData = false;
        _processingFrame = null;
        _archiveOverloaded = false;

        // Completion is cleared here, so IsDownloadCompleted only reflects the current attempt.
        _downloadCompleted = false;
    }
}
