/*
 * Restarts a channel's video source when frames stop, or on a fixed period. One timer compares the
 * time since the last matrix with UpdateMatrixTimeout and, if it is exceeded, queues a retry loop
 * on the thread pool. The other timer queues a single restart every CyclicReconnectionTimeout.
 * Both stay disabled until the channel starts or the parameters change, and are disabled again
 * when the channel stops. A running retry loop sets _reconnectionIsWorking, which the timer paths
 * check before restarting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Dalledor.Diagnostics.Logs;
using Dalledor.Storage;
using Dalledor.Verify;
using Dalledor.Video;

namespace Recar2.Core
{
  internal sealed class ReconnectionFeature : IVideoChannelConfigurationFeature,
                                              IVideoChannelFeature,
                                              IVideoChannelPostProcessFeature,
                                              IDisposable
  {
    /// <summary>
    /// Checks every UpdateMatrixTimeout whether frames stopped; disabled while the channel is
    /// stopped or Reconnection is off.
    /// </summary>
    private readonly Timer _reconnectionTimer;
    /// <summary>
    /// Fires every CyclicReconnectionTimeout for a plain restart while CyclicReconnection is on.
    /// </summary>
    private readonly Timer _reconnectionCyclicTimer;
    /// <summary>
    /// Held by whichever tick handler is running, via TryEnter, so the other handler skips its tick
    /// instead of waiting.
    /// </summary>
    private readonly object TimerSync = new object();

    /// <summary>
    /// Set while a retry loop runs; the timer paths check it before queueing or running any
    /// restart.
    /// </summary>
    private bool _reconnectionIsWorking;
    /// <summary>
    /// Timestamp of the latest matrix; it stays DateTime.MinValue until the first one arrives,
    /// which keeps the stale-frame check idle.
    /// </summary>
    private DateTime _lastUpdateMatrixTimestamp;

    private IVideoChannelContext VideoChannelContext { get; }
    private ILog Log { get; }

    private ReconnectiontFeatureConfiguration Configuration { get; }

    public ReconnectionFeatureParameters Parameters
    {
      get => Configuration.Parameters;
      set => Configuration.Parameters = value;
    }

    public ReconnectionFeature(IVideoChannelContext videoChannelContext)
    {
      Argument.IsNotNull(videoChannelContext, nameof(videoChannelContext));

      VideoChannelContext = videoChannelContext;
      Log = videoChannelContext.Log;

      Configuration = new ReconnectiontFeatureConfiguration();
      // Both timers start with infinite due time and period, so nothing fires before the channel
      // starts.
      _reconnectionTimer = new Timer(OnReconnectionTimerTick, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
      _reconnectionCyclicTimer = new Timer(OnReconnectionCyclicTimerTick, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);

      Configuration.ParametersChanged += OnParametersChanged;
      VideoChannelContext.VideoChannelStarted += OnVideoChannelStarted;
      VideoChannelContext.VideoChannelStopped += OnVideoChannelStopped;
    }

    private void OnVideoChannelStarted(object sender, EventArgs e)
    {
      ConfigureTimersByParameters();
    }

    private void OnVideoChannelStopped(object sender, EventArgs e)
    {
      StopTimers();
    }

    private void OnParametersChanged(object sender, EventArgs e)
    {
      if (IsDisposed) return;
      ConfigureTimersByParameters();
    }
    private void StopTimers()
    {
      _reconnectionTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
      _reconnectionCyclicTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
    }
    /// <summary>
    /// Arms each timer with its timeout as both due time and period, or disables it, using one
    /// snapshot of Parameters.
    /// </summary>
    private void ConfigureTimersByParameters()
    {
      ReconnectionFeatureParameters parameters = Parameters;

      if (parameters.Reconnection)
      {
        _reconnectionTimer.Change(parameters.UpdateMatrixTimeout, parameters.UpdateMatrixTimeout);
      }
      else
      {
        _reconnectionTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
      }

      if (parameters.CyclicReconnection)
      {
        _reconnectionCyclicTimer.Change(parameters.CyclicReconnectionTimeout, parameters.CyclicReconnectionTimeout);
      }
      else
      {
        _reconnectionCyclicTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
      }
    }

    /// <summary>
    /// Stops both timers so neither ticks mid-restart, and re-arms them at the end; a null source
    /// returns before anything is stopped.
    /// </summary>
    private void Restart()
    {
      Verify.State.IsNotDisposed(this, IsDisposed);

      IVideoSource videoSource = VideoChannelContext.VideoSource;
      if (videoSource == null) return;

      StopTimers();

      // A running source is stopped, then started; a ready one is opened, then started, with any
      // exception swallowed.
      switch (videoSource.State)
      {
        case VideoSourceState.Running:

          videoSource.Stop();
          videoSource.Start();

          break;

        case VideoSourceState.Ready:

          try
          {
            videoSource.Open();
            videoSource.Start();
          }
          catch
          {
          }

          break;

        case VideoSourceState.Disposed:

          Log.Warn($"{nameof(ReconnectionFeature)}.{nameof(Restart)}() failed. Video source is running");
          break;
      }

      ConfigureTimersByParameters();
    }

    /// <summary>
    /// Counts a missing source, or a channel that is no longer working, as a cancel.
    /// </summary>
    private bool CheckIfCancellationRequested()
    {
      IVideoChannelContext videoChannelContext = VideoChannelContext;

      if (videoChannelContext.VideoSource == null ||
          !videoChannelContext.IsWorking)
      {
        Log.Debug($"Video channel {VideoChannelContext.VideoChannelId}: reconnect attempt canceled by user");
        return true;
      }

      return false;
    }

    /// <summary>
    /// Restart preconditions: reconnection enabled, channel working, source present and not
    /// disposed, and no retry loop running.
    /// </summary>
    private bool CanBeReconnected(ReconnectionFeatureParameters parameters, IVideoChannelContext videoChannelContext)
    {
      IVideoSource videoSource = videoChannelContext.VideoSource;

      return parameters.Reconnection &&
             videoChannelContext.IsWorking &&
             videoSource != null &&
             videoSource.State != VideoSourceState.Disposed &&
             !_reconnectionIsWorking;
    }

    /// <summary>
    /// Runs on the thread pool with a Parameters snapshot taken once, so changes made during the
    /// loop apply only to the next loop.
    /// </summary>
    private async void AttempReconnetion(object state)
    {
      ReconnectionFeatureParameters parameters = Parameters;

      if (CanBeReconnected(parameters, VideoChannelContext))
      {
        _reconnectionIsWorking = true;

        // Counts restarts; the count is shown 1-based in the log and compared with RetryCount.
        int attempt = 0;
        while (VideoChannelContext.VideoSource != null &&
               VideoChannelContext.IsWorking &&
               VideoChannelContext.VideoSource.State != VideoSourceState.Disposed)
        {
          if (CheckIfCancellationRequested())
          {
            break;
          }

          // RetryCount 0 means unlimited. That loop ends only when a frame arrives after a restart,
          // the source is gone or disposed, or the channel stops working.
          string attemptText = parameters.RetryCount == 0 ? "unlimited" : parameters.RetryCount.ToString();
          Log.Debug($"Video channel {VideoChannelContext.VideoChannelId}: attempting reconnect, attempt {++attempt} of {attemptText}");

          // With RetryCount 3 there are at most three restarts and two ReconnectionTimeout waits,
          // because no wait follows the last one.
          try
          {
            Restart();
          }
          catch (Exception ex)
          {
            Log.Warn($"Video channel {VideoChannelContext.VideoChannelId}: reconnect attempt failed: {ex.Message}");
            // An exception from Restart ends the loop rather than retrying.
            break;
          }
          // Taken after Restart, so only a matrix stamped later counts as the source having
          // recovered.
          DateTime restartTime = DateTime.Now;
          if (CheckIfCancellationRequested() ||
              (parameters.RetryCount > 0 && attempt >= parameters.RetryCount))
          {
            break;
          }

          // After the wait, a matrix newer than restartTime means frames are back and the loop
          // ends.
          await Task.Delay(parameters.ReconnectionTimeout).ConfigureAwait(false);

          if (CheckIfCancellationRequested() || _lastUpdateMatrixTimestamp > restartTime)
          {
            break;
          }
        }

        // Cleared once the loop ends, so timer ticks can start restarts again.
        _reconnectionIsWorking = false;
      }
    }

    private bool CanBeCyclicReconnected(ReconnectionFeatureParameters parameters, IVideoChannelContext videoChannelContext)
    {
      IVideoSource videoSource = videoChannelContext.VideoSource;

      return parameters.CyclicReconnection &&
             videoChannelContext.IsWorking &&
             videoSource != null &&
             videoSource.State != VideoSourceState.Disposed &&
             !_reconnectionIsWorking;
    }

    /// <summary>
    /// Repeats the full check on the pool thread because the channel or source may have changed
    /// since the work item was queued.
    /// </summary>
    private void CyclicReconnection(object state)
    {
      if (CanBeCyclicReconnected(Parameters, VideoChannelContext))
      {
        Log.Debug($"Video channel {VideoChannelContext.VideoChannelId}: cyclic reconnection.");
        Restart();
      }
    }

    private void Reconnect()
    {
      if (CanBeReconnected(Parameters, VideoChannelContext))
      {
        ThreadPool.QueueUserWorkItem(AttempReconnetion);
      }
    }

    private void CyclicReconnect()
    {
      if (VideoChannelContext.VideoSource != null &&
          !_reconnectionIsWorking &&
          Parameters.CyclicReconnection &&
          VideoChannelContext.IsWorking)
      {
        ThreadPool.QueueUserWorkItem(CyclicReconnection);
      }
    }

    private  void OnReconnectionTimerTick(object state)
    {
      if (IsDisposed) return;

      ReconnectionFeatureParameters parameters = Parameters;

      if (!parameters.Reconnection) return;
      if (!Monitor.TryEnter(TimerSync)) return;

      try
      {
        if (_lastUpdateMatrixTimestamp == DateTime.MinValue) return;

        // With a 10 s UpdateMatrixTimeout, a tick 12 s after the last matrix triggers a reconnect.
        // The timestamp is reset first, so another loop isn't queued until the timeout passes
        // again.
        if (DateTime.Now - _lastUpdateMatrixTimestamp > parameters.UpdateMatrixTimeout)
        {
          _lastUpdateMatrixTimestamp = DateTime.Now;
          Reconnect();
        }
      }
      finally
      {
        Monitor.Exit(TimerSync);
      }
    }

    private void OnReconnectionCyclicTimerTick(object state)
    {
      if (IsDisposed) return;

      ReconnectionFeatureParameters parameters = Parameters;

      if (!parameters.CyclicReconnection) return;
      if (!Monitor.TryEnter(TimerSync)) return;

      try
      {
        CyclicReconnect();
      }
      finally
      {
        Monitor.Exit(TimerSync);
      }
    }

    #region IVideoChannelFeature interface implementation
    public string Name => nameof(ReconnectionFeature);

    public void Load(IObjectStorageReader reader)
    {
      Configuration.Load(reader);
    }

    public void Save(IObjectStorageWriter writer)
    {
      Configuration.Save(writer);
    }

    public void SetDefaults()
    {
      Configuration.SetDefaults();
    }

    /// <summary>
    /// Apart from the stale-frame check, this is the only writer of the timestamp read by the ticks
    /// and the retry loop.
    /// </summary>
    public void OnMatrixUpdated(MatrixUpdatedEventArgs e)
    {
      _lastUpdateMatrixTimestamp = e.TimeStamp;
    }

    #endregion

    #region IDisposable interface implementation

    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Unsubscribes before disposing the timers and sets IsDisposed last; the tick handlers and
    /// Restart check IsDisposed.
    /// </summary>
    public void Dispose()
    {
      if (IsDisposed) return;

      VideoChannelContext.VideoChannelStarted -= OnVideoChannelStarted;
      VideoChannelContext.VideoChannelStopped -= OnVideoChannelStopped;

      Configuration.ParametersChanged -= OnParametersChanged;
      _reconnectionTimer.Dispose();
      _reconnectionCyclicTimer.Dispose();

      IsDisposed = true;
    }

    #endregion
  }
}
