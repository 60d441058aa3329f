/*
 * Keeps this server's clock close to the time reported by a config server connection.
 * ServerTimeSynchronizer takes ten round-trip-corrected samples and averages them. It calls the
 * time adjuster only when the average differs from local UTC by more than two seconds.
 * TimeSyncScheduler runs that check in a background loop: every 12 hours after a success, or 5
 * minutes after a failure. A new connection cancels the earlier loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ConfigProviding;

public class ServerTimeSynchronizer
{
  private readonly IServerTimeAdjuster _timeAdjuster;
  private readonly IMcLogger _logger = Loggers.ServerLogger;
  public ServerTimeSynchronizer(IServerTimeAdjuster timeAdjuster) => _timeAdjuster = timeAdjuster;
  public void SynchronizeTime(IConfigServerConnection configDataProvider) 
  {
    // If any sample throws ConfigStorageException, the whole run stops without adjusting the
    // clock.
    var sampleCount = 10;
    var serverTimes = new List<DateTime>();
    for (var i = 0; i < sampleCount; i++)
    {
      DateTime utcTimeFromServer;
      try
      {
        utcTimeFromServer = GetSyncroDatetimeUTCFromServer(configDataProvider);
      }
      catch (ConfigStorageException e)
      {
        Loggers.LogExceptionInfo(e, "Failed to synchronize time");
        return;
      }
      serverTimes.Add(utcTimeFromServer);
    }

    var serverAverageTicks = 0d;
    for (var i = 0; i < sampleCount; i++)
    {
      // Each sample's ticks are divided by 10 before they are added, so the running sum stays near
      // DateTime tick magnitudes instead of growing to ten times that.
      serverAverageTicks += (double)serverTimes[i].Ticks / sampleCount;
    }

    var serverAverageTime = new DateTime((long)serverAverageTicks, DateTimeKind.Utc);
    var diffTimeSpan = serverAverageTime.Subtract(DateTime.UtcNow);
    // Example: an average 3 s ahead of local UTC triggers SetTimeSync, while 1.5 s either way only
    // logs.
    if (Math.Abs(diffTimeSpan.TotalSeconds) > 2d)
    {
      _timeAdjuster.SetTimeSync(serverAverageTime);
      _logger.LogInfo("Discounted outline of servers time.Synchronize. " + $"Year: {serverAverageTime.Year}, Month: {serverAverageTime.Month}, Day: {serverAverageTime.Day}, Hours: {serverAverageTime.Hour}, Minutes: {serverAverageTime.Minute}, Seconds:{serverAverageTime.Second}");
    }
    else
    {
      _logger.LogInfo("Server and ECC time is synchronized.");
    }
  }

  /// <summary>
  /// Adds the local time the call took to the server's timestamp. Example: label 12:00:00.000 and a
  /// 300 ms call give 12:00:00.300.
  /// </summary>
  private DateTime GetSyncroDatetimeUTCFromServer(IConfigServerConnection configDataProvider)
  {
    var utcNow = DateTime.UtcNow;
    var utcTimeFromServer = configDataProvider.ReceiveLastUpdateTimeLabel().DateTimeUtc;
    var secondUtcTime = DateTime.UtcNow;
    var timeDiff = secondUtcTime.Subtract(utcNow);
    return utcTimeFromServer.Add(timeDiff);
  }
}

public class TimeSyncScheduler
{
  private readonly ServerTimeSynchronizer _timeSynchronizer;
  private CancellationTokenSource _cancellationTokenSource;
  /// <summary>
  /// 43,200,000 ms is 12 hours between successful runs. _timeOut is the 5-minute retry delay after
  /// a failure.
  /// </summary>
  private int _syncInterval = 12 * 60 * 60 * 1000;
  private int _timeOut = 5 * 60 * 1000;
  private readonly object _lock = new object();
  public TimeSyncScheduler(ServerTimeSynchronizer timeSynchronizer) => _timeSynchronizer = timeSynchronizer;
  public void SetTimeHandlers(IConfigServerConnection configDataProvider) 
  {
    if (configDataProvider == null)
    {
      throw new ArgumentNullException("configDataProvider");
    }

    lock (_lock)
    {
      // Cancelling the previous source ends any earlier loop before a new one starts. The lock
      // keeps concurrent calls from interleaving this swap.
      _cancellationTokenSource?.Cancel();
      _cancellationTokenSource = new CancellationTokenSource();
      Task.Run(() => BeginSynchronizeTime(configDataProvider, _cancellationTokenSource.Token));
    }
  }

  private async Task BeginSynchronizeTime(IConfigServerConnection configDataProvider, CancellationToken tkn)
  {
    try
    {
      while (!tkn.IsCancellationRequested)
      {
        try
        {
          await RunSynchronize(configDataProvider).ConfigureAwait(false);
          await Task.Delay(_syncInterval, tkn).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
          // Cancellation is rethrown so the outer handler ends the loop quietly. All other
          // exceptions are logged and retried after _timeOut.
          throw;
        }
        catch (Exception ex)
        {
          Loggers.LogExceptionInfo(ex, "Failed to synchronize server time with ECC.");
          await Task.Delay(_timeOut, tkn).ConfigureAwait(false);
        }
      }
    }
    catch (OperationCanceledException)
    {
    }
  }

  private Task RunSynchronize(IConfigServerConnection configDataProvider)
  {
    // SynchronizeTime blocks, so it runs on a LongRunning task. The loop awaits that task rather
    // than running it inline.
    Task task = new Task(() => _timeSynchronizer.SynchronizeTime(configDataProvider), TaskCreationOptions.LongRunning);
    task.Start();
    return task;
  }
}
