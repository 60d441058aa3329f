/*
 * Produces per-user configurations on request through a bounded queue served by a few background
 * worker threads. A caller enqueues a session and waits up to 40 seconds on its signal. A worker
 * dequeues the session, deep-copies a cached common configuration stripped of server-side channel
 * settings, converts the copy for that user and server, and hands it back to the session. The
 * cache is built lazily from the config store on first use and is replaced whenever a new common
 * configuration or zipped config bytes arrive. Dispose only raises a flag that makes the workers
 * leave their loops.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;

using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.RemoteClientControl.Processors;
using Gardalor.ConfigProviding;
using Gardalor.Monitoring;
using Gardalor.Util;

using Common;
using Common.Config;

/// <summary>
/// Обрабатывает запросы клиентов о конфигации (возможно, только для указанного пользователя)
/// </summary>
internal class UserConfigProvider : IUserConfigProvider, IDisposable
{
    private readonly ISingleServerConfigProvider _serverProvidingService;
    private readonly IConfigStore _serverThread;

    //количество потоков, обрабатывающих запросы клиентов о конфигурации
    private readonly int _numOfCalculatingThreads;

    /// <summary>
    /// Общий конфиг без серверных настроек, из копий которого формируются конфиги пользователей
    /// </summary>
    private Gardalor.Config.CommonConfig _commonConfigCuttedCopy;

    #region таймауты
    //если в очереди получателей конфигурации уже находится _maxDesktopClientReceivers запросов, новый (не важный) запрос в очередь не ставится,
    //т.к. обработка этих запросов довольно дорогая
    private const int _maxDesktopClientReceivers = 500;
    //время ожидания конфигурации клиентом и время жизни запроса в очереди
    private const int _getConfigForClientsTimeout = 40000;
    #endregion

    //Серверная сторона 
    //только для запросов "пользователей"
    private readonly ConcurrentQueue<ServerSession> _userConfigDatas =
        new ConcurrentQueue<ServerSession>();

    /// <summary>
    /// Volatile so worker threads see the flag set by Dispose instead of a cached stale value.
    /// </summary>
    private volatile bool _disposed;

    public UserConfigProvider(ISingleServerConfigProvider serverProvidingService, IConfigStore serverThread)
    {
        _serverProvidingService = serverProvidingService;
        _serverThread = serverThread;
        //ProcessorCount - количество процессоров, отдаваемое под задачу (по спецификации всегда возвращает  кол - во видимых процов)
        _numOfCalculatingThreads = Math.Min(Environment.ProcessorCount / 2, 4);
        // Half the processors, capped at 4 and at least 1: 2 processors give 1, 1 processor gives
        // 0 and then 1, and 16 give 4.
        if (_numOfCalculatingThreads == 0)
            _numOfCalculatingThreads = 1;
        // Workers start from the constructor, so the queue is served as soon as the instance
        // exists.
        _GenerateProcessingThreads();

    }

    #region API
    /// <summary>
    /// Ставит запрос в очередь обработки и ожидает конфигурацию для указанного пользователя.
    /// Возвращает null, если очередь переполнена или конфигурация не получена за отведенное время.
    /// </summary>
    public Gardalor.Config.CommonConfig TryGetConfigForUser(AuthInfo authInfo, string serverUrl, Boolean isImportantRequest)
    {
        try
        {
            ServerSession clientConfigReciver = new ServerSession(authInfo, serverUrl);
            try
            {
                // Throws GardalorException when 500 or more requests are already queued and the
                // request is not important. That case returns null without waiting.
                _TryAddUserReceiver(clientConfigReciver, isImportantRequest);
                // The wait result is ignored. Whether a config arrived is judged from the session
                // below, so both a timeout and a worker that produced nothing end in null.
                clientConfigReciver.ConfigLoadedSignal.WaitOne(_getConfigForClientsTimeout);
            }
            catch (GardalorException)
            {
                return null;
            }

            if (clientConfigReciver.Config == null)
            {
                // Rethrows an error a worker stored on the session, so the caller sees the real
                // failure instead of a timeout.
                if (clientConfigReciver.LastException != null)
                    throw clientConfigReciver.LastException;
                else
                    return null;
            }

            return clientConfigReciver.Config;
        }
        catch (AggregateException exceptions)
        {
            // Only the first inner exception is passed on; the others are dropped.
            throw exceptions.InnerExceptions[0];
        }
    }

    /// <summary>
    /// Формирует конфигурацию для пользователя из копии общего конфига без серверных настроек
    /// </summary>
    public Gardalor.Config.CommonConfig GetConfigForUserInternal(AuthInfo authInfo, string serverUrl)
    {
        Guid serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();

        // Built only on first use: the store's current config is deep-copied and stripped here.
        // Later replacements arrive through OnNewCommonConfig.
        if (_commonConfigCuttedCopy == null)
        {
            Gardalor.Config.CommonConfig commonConfig = _serverThread.GetConfig().GetDeepCopy();
            RemoveServerSideSettings(commonConfig);
            _commonConfigCuttedCopy = commonConfig;
        }

        //здесь я беру копию - так как при обработке клиента для его индивидуализации могут изменяться настройки, а кэш разделяемый
        Gardalor.Config.CommonConfig commonConfigCopy = _commonConfigCuttedCopy.GetDeepCopy();
        MTMultiUserConfigurationMaker.ConvertToSingleUserConfig(commonConfigCopy, authInfo, serverUrl, serverId);
        return commonConfigCopy;
    }


    public void ImportConfigBytes(byte[] configBytes)
    {
        OnNewCommonConfig(Gardalor.Config.ConfigUnzipper.GetUnzippedConfig(configBytes));
    }

    public void OnNewCommonConfig(Gardalor.Config.CommonConfig configCopy)
    {
        // The passed object itself is stripped and becomes the cache, so any later change the
        // caller makes to it would reach every later user config.
        RemoveServerSideSettings(configCopy);
        _commonConfigCuttedCopy = configCopy;
    }

    public void Dispose()
    {
        _disposed = true;
    }

    #endregion

    #region Содержимое очереди получателей клиентских конфигураций
    /// <summary>
    /// Ставит запрос в очередь получателей конфигурации, если она не переполнена или запрос важный
    /// </summary>
    private void _TryAddUserReceiver(ServerSession clientConfigReciver, Boolean isImportantRequest)
    {
        // Important requests bypass the 500 limit, so the queue can grow past it.
        if ((_userConfigDatas.Count < _maxDesktopClientReceivers) || isImportantRequest)
            _userConfigDatas.Enqueue(clientConfigReciver);
        else
            throw new GardalorException("too many clients config receivers at the same time");
    }

    #endregion

    #region Потоки обработки
    //добавляем несколько потоков, которые вычисляют конфигурации, пригодные для отправки клиенту
    private void _GenerateProcessingThreads()
    {
        for (int i = 0; i < _numOfCalculatingThreads; i++)
        {
            // A stack size of 0 means the default size. Background threads do not keep the process
            // alive at shutdown, and thread names are numbered from 1.
            var thread = new System.Threading.Thread(_ClientsSingleConfigDataProcessingFunction,
                0)
            {
                IsBackground = true,
                Name = "MultiServerBackuper_getClientsInfo_" + (i + 1),
                Priority = System.Threading.ThreadPriority.Normal
            };
            thread.Start();
        }
    }

    /// <summary>
    /// Разбирает очередь запросов, генерируя для каждого CommonConfig. Предназначен для запуска в отдельном потоке
    /// </summary>
    private void _ClientsSingleConfigDataProcessingFunction()
    {
        while (!_disposed)
        {
            ServerSession item = null;
            try
            {
                // With an empty queue, item stays null and the loop goes round again after the 100
                // ms sleep in finally.
                _userConfigDatas.TryDequeue(out item);

                if (item == null)
                    continue;

                // Requests older than 40000 ms are dropped without work, since their caller has
                // already stopped waiting after the same timeout.
                if ((DateTime.UtcNow - item.CreatedAtUtc).TotalMilliseconds > _getConfigForClientsTimeout)
                    continue;

                try
                {
                    var commonconfig = GetConfigForUserInternal(item.Credentials, item.ServerUrl);
                    if(commonconfig != null)
                        item.SetCommonConfig(commonconfig);
                }
                catch (Exception ex)
                {
                    // The error is stored and the signal set before rethrowing, so the waiting
                    // caller wakes at once and rethrows it. The outer catch then logs it.
                    item.LastException = ex;
                    item.ConfigLoadedSignal.Set();
                    throw;
                }
                
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"Ошибка при получении однопользовательской конфигурации для пользователя: { item?.Credentials.UserName }");
            }
            finally
            {
                // The sleep runs after every iteration, whether or not an item was handled, so
                // each worker serves at most about ten requests per second.
                System.Threading.Thread.Sleep(100);
            }
        }
    }
    #endregion

    #region Вспомогательные функции
    private void RemoveServerSideSettings(Gardalor.Config.CommonConfig commonConfig)
    {
        foreach (var secChannels in commonConfig.ChannelsConfig.SecChannels)
        {
            // Zones are emptied in place when present, while the other server-only settings are
            // dropped by nulling them. PanoramicMode is reset to its default value.
            secChannels.Zones?.Clear();
            secChannels.SheduledTasksList = null;
            secChannels.EventProcessorsSettings = null;
            secChannels.EventHandlers = null;
            secChannels.ArchiveSheduleWeekIntervals = null;
            secChannels.ExternalDeviceInformation = null;
            secChannels.OnvifSettings = null;
            secChannels.PanoramicMode = default(Gardalor.RealTimeFrameProviding.PanoramicMode);
            secChannels.WasherParameters = null;
            secChannels.ArchiveThinningSettings = null;
            secChannels.PerspectiveSettings = null;
            secChannels.SoundDetectorSettings = null;
        }
    }
    #endregion
}
