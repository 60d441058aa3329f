/*
 * Base for people-counting video analysts. Derived classes report counts, visuals, depth maps and
 * connection changes through the protected On* methods, and each of these, like frames and
 * commands, ends in UpdateAnalystState. Under a lock, that method first adds the archived total
 * once, then applies any due reset baseline, sends clients the counts since the last reset, and
 * reports a changed visuals flag to the derived class. Totals combine the archived starting value
 * with the increments reported since Initialize. A five-minute timer switches visuals off unless a
 * client keeps asking for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Gardalor;
using Gardalor.Analysis;
using PeopleCounting3D.Common;
using PeopleCounting3D.Common.Commands;
using PeopleCounting3D.Common.Events;
using Timer = System.Timers.Timer;

namespace PeopleCounting3D.Server
{
    public abstract class PeopleCounting3DAnalyst : VideoAnalyst
    {
        private DatabaseInteractionAgent _dbInteractionAgent;
        private CounterResetLogic _counterResetLogic;

        /// <summary>
        /// Sum of the increments reported since Initialize plus the archived total, once that total
        /// has been read.
        /// </summary>
        private long _totalInCount;
        private long _totalOutCount;

        /// <summary>
        /// Totals stored in the archive at the last reset boundary; clients see the totals minus
        /// these.
        /// </summary>
        private long _resetInCount;
        private long _resetOutCount;

        private readonly object _lock;

        private bool _enableVisuals;
        private readonly Timer _visualsKeepAliveTimer;
        /// <summary>
        /// Set by the timer or by EnableVisualsCommand, then consumed and cleared in
        /// UpdateVisualsSendingStatus.
        /// </summary>
        private bool _enableVisualsStatusChanged;

        private DepthMapType _depthMapTypeForDebug;

        protected ChannelSpecificSettings ChannelSettings { get; private set; }
        protected GeneralSettings GeneralSettings { get; private set; }

        protected bool IsDebugEnabled;
        protected short DeviceHeight;

        protected PeopleCounting3DAnalyst()
        {
            _lock = new object();
            // Starts at construction. System.Timers.Timer raises Elapsed on a thread-pool thread,
            // so the handler only flags the change, and the derived class hears of it on the next
            // UpdateAnalystState.
            _visualsKeepAliveTimer = new Timer
            {
                AutoReset = true,
                Interval = TimeSpan.FromMinutes(5).TotalMilliseconds
            };
            _visualsKeepAliveTimer.Elapsed += VisualsKeepAliveTimer_Elapsed;
            _visualsKeepAliveTimer.Start();
        }

        private void VisualsKeepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Visuals turn off at each five-minute tick, so a client has to send
            // EnableVisualsCommand again to keep them on.
            if (_enableVisuals)
            {
                _enableVisualsStatusChanged = true;
                _enableVisuals = false;

                GenerateEvent(new KeepAliveDueEvent(), false);
            }
        }

        public override void Initialize(Guid channelId,
                                        IPluginAnalystToolSet analystToolSet,
                                        PluginEnvironment pluginEnv)
        {
            // The 'as' cast yields null for a missing or other-typed settings object, which then
            // falls back to defaults.
            ChannelSettings = pluginEnv.pluginSettings.channelSpecificSettings as ChannelSpecificSettings;
            ChannelSettings = ChannelSettings ?? ChannelSpecificSettings.GetDefaultSettings();

            GeneralSettings = pluginEnv.pluginSettings.generalSettings as GeneralSettings;
            GeneralSettings = GeneralSettings ?? Common.GeneralSettings.GetDefaultSettings();

            _dbInteractionAgent = new DatabaseInteractionAgent(channelId, analystToolSet.ArchiveEventsReader);

            // Without UseReset the reset logic stays null; UpdateResetValuesForClientsIfNecessary
            // checks UseReset before touching it.
            if (GeneralSettings.UseReset)
            {
                _counterResetLogic = new CounterResetLogic(GeneralSettings.ZeroCountingTime, GeneralSettings.ResetPeriod.Period);
            }

            _totalInCount = 0;
            _totalOutCount = 0;
            _resetInCount = 0;
            _resetOutCount = 0;

            _enableVisuals = false;
        }

        public override void ProcessFrame(ImageData image, MotionMap motionMap, BackgroundImage background)
        {
            UpdateAnalystState();
        }

        public override object ProcessCommand(object command)
        {
            // Each command type is tested in turn, and the result is always null.
            if (command is SendLineCoordinatesCommand)
            {
                var p1 = ChannelSettings.LinePoint1;
                var p2 = ChannelSettings.LinePoint2;
                var linePoints = new LineCoordinatesChangedEvent(p1, p2);
                GenerateEvent(linePoints, false);
            }

            if (command is EnableVisualsCommand)
            {
                if (!_enableVisuals)
                {
                    _enableVisualsStatusChanged = true;
                }

                _enableVisuals = true;
            }

            if (command is EnableDepthMapCommand enableDepthMapCommand)
            {
                _depthMapTypeForDebug = enableDepthMapCommand.DepthMapType;
                OnEnableDepthMapStatusChanged(true);
            }

            if (command is ChangeDebugStatusCommand changeDebugStatusCommand)
            {
                OnEnableDebugStatusChanged(changeDebugStatusCommand.IsDebugEnabled);
            }

            if (command is SendDebugStatusCommand)
            {
                GenerateEvent(new DebugStatus(IsDebugEnabled), false);
            }

            UpdateAnalystState();

            return null;
        }

        public override void Dispose()
        {
            _visualsKeepAliveTimer.Dispose();
        }

        protected void OnCountersUpdated(CountingResult result)
        {
            // The result holds increments since the previous report, not totals.
            _totalInCount += result.InCount;
            _totalOutCount += result.OutCount;

            // Running the update first lets a pending archive read add the stored total before
            // that total is written back.
            UpdateAnalystState();

            // Until the archive total has been read, no total is written, so the archive never
            // gets a value that lacks its stored start.
            if (!_dbInteractionAgent.HasFetchedTotalCount)
            {
                return;
            }

            var totalResult = new CountingResult(_totalInCount, _totalOutCount);
            var status = _dbInteractionAgent.CreateDbEvent(totalResult);

            GenerateEvent(status, false);
        }

        protected void OnVisualsUpdated(IReadOnlyList<Trajectory> trajectories,
                                        IReadOnlyList<Contour> contours)
        {
            var visevent = new VisualsUpdatedEvent(trajectories.ToArray(), contours.ToArray());

            GenerateEvent(visevent, false);

            UpdateAnalystState();
        }

        protected void OnSettingsUpdated(ChannelSpecificSettings settings)
        {
            ChannelSettings = settings;

            var linePoints = new LineCoordinatesChangedEvent(settings.LinePoint1, settings.LinePoint2);
            GenerateEvent(linePoints, false);

            UpdateAnalystState();
        }

        protected void OnDepthmapRecieved(DepthMap depthMap)
        {
            if (_depthMapTypeForDebug == DepthMapType.Cut)
            {
                // With DeviceHeight 3000 and MinHumanHeight 1000, readings above 2000 are zeroed
                // before conversion.
                short filterHeight = (short)(DeviceHeight - ChannelSettings.MinHumanHeight);
                DebugUtils.FilterDepthMap(depthMap, filterHeight);
            }

            var debugEvent = new VisualsUpdatedDebugEvent(DebugUtils.DepthMapToRawImage(depthMap));

            GenerateEvent(debugEvent, false);

            UpdateAnalystState();
        }

        protected void OnConnectionEstablished()
        {
            GenerateEvent(new ConnectionEstablishedEvent(), false);
            UpdateAnalystState();
        }

        protected void OnConnectionLost()
        {
            GenerateEvent(new ConnectionLostEvent(), false);
            UpdateAnalystState();
        }

        protected void OnKeepAliveReceived()
        {
            var visevent = new VisualsUpdatedEvent(new Trajectory[0], new Contour[0]);
            GenerateEvent(visevent, false);

            UpdateAnalystState();
        }

        protected virtual void OnEnableVisualsStatusChanged(bool enableVisuals) { }
        /// <summary>
        /// Called from ProcessCommand, and there only with true.
        /// </summary>
        protected virtual void OnEnableDepthMapStatusChanged(bool enableVisuals) { }

        /// <summary>
        /// Overrides need to store the flag as this does, or SendDebugStatusCommand replies with a
        /// stale value.
        /// </summary>
        protected virtual void OnEnableDebugStatusChanged(bool debugStatus) { IsDebugEnabled = debugStatus; }

        private void UpdateAnalystState()
        {
            lock (_lock)
            {
                // Order matters: the reset baseline is applied only after the archive total is in,
                // and clients then get counts that reflect both.
                FetchTotalCountFromDbIfNecessary();
                UpdateResetValuesForClientsIfNecessary();
                RaiseCountersUpdatedEventForClients();
                UpdateVisualsSendingStatus();
            }
        }

        private void RaiseCountersUpdatedEventForClients()
        {
            // Total in of 120 with a baseline of 100 sends 20; this is sent on every update, even
            // when nothing changed.
            long inRest = _totalInCount - _resetInCount;
            long outRest = _totalOutCount - _resetOutCount;

            var updatedEvent = new CountersUpdatedEvent(inRest, outRest);
            GenerateEvent(updatedEvent, false);
        }

        private void FetchTotalCountFromDbIfNecessary()
        {
            if (_dbInteractionAgent.HasFetchedTotalCount)
            {
                return;
            }

            // False means no answer yet, and this runs again on the next update.
            if (!_dbInteractionAgent.TryReadInitialValuesFromDb(out CountingResult initialValuesFromDb))
            {
                return;
            }


            // An empty archive gets the current totals as its first stored event.
            if (initialValuesFromDb == null)
            {
                var totalResult = new CountingResult(_totalInCount, _totalOutCount);
                var status = _dbInteractionAgent.CreateDbEvent(totalResult);

                GenerateEvent(status, false);

                return;
            }

            // Added once: 100 stored plus 5 reported so far gives 105, and HasFetchedTotalCount
            // then stops further reads.
            _totalInCount += initialValuesFromDb.InCount;
            _totalOutCount += initialValuesFromDb.OutCount;
        }

        private void UpdateResetValuesForClientsIfNecessary()
        {
            if (!_dbInteractionAgent.HasFetchedTotalCount || !GeneralSettings.UseReset)
            {
                return;
            }

            DateTime utcNow = DateTime.UtcNow;

            if (!_counterResetLogic.NeedToResetCounters(utcNow))
            {
                return;
            }

            // With the zero time at midnight on day one, a one-day period and now at 10:00 on day
            // three, 2.4 periods truncate to 2, giving midnight on day three.
            DateTime lastTimeReset = _counterResetLogic.CalculateNewLastResetTime(utcNow);

            // Stored before the read, so a failed or empty read is not retried until the next
            // boundary.
            _counterResetLogic.SetLastResetTime(lastTimeReset);

            if (!_dbInteractionAgent.TryReadInitialValuesFromDb(lastTimeReset, out CountingResult zeroValues))
            {
                return;
            }

            if (zeroValues == null)
            {
                return;
            }

            // The archive total as of the boundary becomes the baseline, so clients count from
            // that moment.
            _resetInCount = zeroValues.InCount;
            _resetOutCount = zeroValues.OutCount;
        }

        private void UpdateVisualsSendingStatus()
        {
            if (!_enableVisualsStatusChanged)
            {
                return;
            }

            // Called at most once per change, from inside the lock.
            OnEnableVisualsStatusChanged(_enableVisuals);
            _enableVisualsStatusChanged = false;
        }
    }
}
