/*
 * Wraps one RtspSourceCore stream and the frame receivers created on it, and decides whether a new
 * RTSP request can share that stream. CanServeRequest resolves the channel, requires a matching
 * channel id and stream type, then applies archive rules (which also need the same connection id)
 * or live rules. CreateReceiver registers receivers. When the last one is disposed, the core
 * cancels its strategy for unconnected clients. The core's Closed event is forwarded as this
 * object's Closed, and _lockObject guards the receiver list and the disposed flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Exceptions;

internal class RtspSource: IDisposable
{
	public event Action<RtspSource> Closed;
	private bool _isDisposed;
	private readonly IChannelAccessService _rtspServerConfigsProvider;
	/// <summary>
	/// Owned by this object. It is created in the constructor and disposed in Dispose.
	/// </summary>
	private readonly RtspSourceCore _archiveChannelState;
	private readonly Guid _sourceConnectionId;
	private readonly bool _isArchiveMode;
    public ArchiveRecordSet CurrentState { get { return _archiveChannelState.CurrentState; } }
	/// <summary>
	/// Holds the receivers made by CreateReceiver. Each one is removed when it raises Disposed.
	/// </summary>
	private readonly List<FrameReceiver> _rtpSessions = new List<FrameReceiver>();
	private readonly object _lockObject = new object();

	/// <summary>
	/// Only reference arguments are checked for null. The Guid, the step and the start serial and
	/// episode are passed on as given.
	/// </summary>
	public RtspSource(RtspConnectionParameters rtspQueryParams, IChannelAccessService rtspServerConfigsProvider, IBytesMemoryManager bytesMemoryManager, ArchiveFramesReceiverFactory archiveFramesReceiverFabric, FrameDecodingService frameDecodingService, int resolutionDecreaseStep, Guid sourceConnectionGuid, uint? serialToStart, ushort? episodeToStart)
	{
		if (rtspQueryParams == null) throw new ArgumentNullException("rtspQueryParams");
		if (rtspServerConfigsProvider == null) throw new ArgumentNullException("rtspServerConfigsProvider");
		if (bytesMemoryManager == null) throw new ArgumentNullException("bytesMemoryManager");
		if (archiveFramesReceiverFabric == null) throw new ArgumentNullException("archiveFramesReceiverFabric");
		if (frameDecodingService == null) throw new ArgumentNullException("frameDecodingService");

	    _rtspServerConfigsProvider = rtspServerConfigsProvider;
		_sourceConnectionId = sourceConnectionGuid;
		// Archive mode is taken from IsArchiveMode.
		_isArchiveMode = rtspQueryParams.IsArchiveMode;

		_archiveChannelState = new RtspSourceCore(rtspQueryParams, rtspServerConfigsProvider, bytesMemoryManager, archiveFramesReceiverFabric, frameDecodingService, resolutionDecreaseStep,
			serialToStart, episodeToStart);
		// Makes a Closed event from the core reach this object's subscribers through
		// ReleaseArchiveState. Dispose removes this handler again.
		_archiveChannelState.Closed += ReleaseArchiveState;
	}

	public bool IsArchiveMode
	{
		get { return _isArchiveMode; }
	}

	public void Dispose()
	{
		// Failures during disposal are logged, not rethrown.
		try
		{
	        lock (_lockObject)
	        {
	            if (_isDisposed)
	                return;

	            _isDisposed = true;
	            // The handler is detached before the core is disposed, so a Closed raised by the
	            // core while it disposes does not reach this object's subscribers.
	            _archiveChannelState.Closed -= ReleaseArchiveState;
	            _archiveChannelState.Dispose();

	            Closed = null;

	            // The loop runs over a snapshot. If a receiver raises Disposed on this thread,
	            // OnRtpSessionDisposed re-enters this lock, because Monitor is reentrant, and
	            // removes it from the list.
	            foreach (var rtpSession in _rtpSessions.ToList())
	                rtpSession.Dispose();

	            _rtpSessions.Clear();
	        }
		}
		catch(Exception ex)
		{
		    Logger.Exception(ex, "RtspSource->Dispose");
		}
	}

    /// <summary>
    /// Returns false for an unknown channel, a mismatched channel id or stream type, or any
    /// exception, which is logged.
    /// </summary>
    public bool CanServeRequest(RtspConnectionParameters query, Guid sourceConnectionId)
	{
		try
		{
            var channel = ChannelLookup.ResolveChannel(query, _rtspServerConfigsProvider);
            if (channel == null)
					return false;

			IStreamState archiveChannelState = _archiveChannelState.CurrentState;
			if (!AreStatesComparable(archiveChannelState, query, channel))
				return false;

			lock (_lockObject)
			{
				// Archive rules apply if either side is in archive mode. For example, an archive
				// state with a live query goes to IsArchiveMatch, which rejects it at its first
				// check.
				if ( archiveChannelState.IsArchiveMode || query.IsArchiveMode)
				{
					return IsArchiveMatch(archiveChannelState, query, channel) && _sourceConnectionId == sourceConnectionId;
				}
				return IsRtMatch(archiveChannelState, query, channel);
			}
		}
		catch (Exception ex)
		{
            Logger.Exception(ex, "RtspSource9");
			return false;
		}
	}

	public void SetFrameRate(int speed)
	{
		_archiveChannelState.SetFrameRate(speed);
	}

	public FrameReceiver CreateReceiver(ReadOnlyCollection<IMediaPacket> rtpHeaderExtensions, IBytesMemoryManager bytesMemoryManager)
	{
		lock (_lockObject)
		{
			ThrowIfDisposed();

	        var rtpSession = new ArchiveFrameReceiver(rtpHeaderExtensions, bytesMemoryManager, _archiveChannelState);
	        rtpSession.Disposed += OnRtpSessionDisposed;
	        _rtpSessions.Add(rtpSession);
	        return rtpSession;
		}
	}

    /// <summary>
    /// This method changes the state: each request that passes the speed, start and direction
    /// checks increments NumberOfMatchAttempts. Once IsCycleRestarted is set, every later call
    /// fails at the second check.
    /// </summary>
    private static bool IsArchiveMatch(IStreamState archiveChannelState, RtspConnectionParameters query, IChannelDescription channel)
    {
        if (!query.IsArchiveMode)
            return false;

        if (archiveChannelState.IsCycleRestarted)
            return false;
        
        // Sound is compared only when the channel has sound and sound recording is on.
        if (channel.IsSoundOn && channel.IsSoundRecOn && archiveChannelState.IsSoundOn != query.IsSoundOn)
		{
			return false;
		}

		// Speeds count as equal within 0.001.
		if (Math.Abs(archiveChannelState.Speed - query.Speed) > 0.001 ||
			archiveChannelState.StartTime != query.StartTime ||
			archiveChannelState.IsForward != query.IsForward)
		{
			return false;
		}   

		archiveChannelState.NumberOfMatchAttempts++;
		// Without sound, attempts 1 to 3 match and the 4th sets the restart flag. With sound,
		// attempts 1 to 4 match and the 5th sets it.
		if (!query.IsSoundOn && archiveChannelState.NumberOfMatchAttempts > 3)
		{
			//если не запросили звук три соединения подряд - ставим метку сброса потока на следующем вычитывании клиента - звук на клиенте будет выключен
			archiveChannelState.IsCycleRestarted = true;
			return false;
		}
		if (archiveChannelState.NumberOfMatchAttempts > 4)
		{
			//если пять соединений подряд запрашиваются разные качества потоков - ставим метку сброса потока на следующем вычитывании клиента
			archiveChannelState.IsCycleRestarted = true;
			return false;
		}

		return true;
	}

	private static bool IsRtMatch(IStreamState archiveChannelState, RtspConnectionParameters query, IChannelDescription channel)
    {
        // For live streams, sound is compared only when the channel has sound. Every other live
        // request matches.
        if (channel.IsSoundOn && archiveChannelState.IsSoundOn != query.IsSoundOn)
        {
            return false;
        }

        return true;
    }

    private static bool AreStatesComparable(IStreamState archiveChannelState, RtspConnectionParameters query, IChannelDescription channel)
    {
        // A null state is never shareable.
        if (archiveChannelState == null)
			return false;

		if (archiveChannelState.ChannelId != channel.Id)
			return false;

		if (archiveChannelState.StreamType != query.StreamType)
			return false;

        return true;
	}

	public void FlushBuffers()
	{
		lock(_lockObject)
		{
			_archiveChannelState.StopUnusedArchiveBuffers();
		}
	}

	/// <summary>
	/// Closed is read into a local, so a concurrent Dispose that sets it to null cannot cause a
	/// null call between the check and the invocation.
	/// </summary>
	private void ReleaseArchiveState()
	{
		var closed = Closed;
		if (closed != null)
		{
			closed(this);
		}
	}

	private void ThrowIfDisposed()
	{
		if (_isDisposed)
			throw new RtspDisposedException("RtspSource");
	}

    private void OnRtpSessionDisposed(FrameReceiver session)
    {
        // Removal and the count check run under the same lock as CreateReceiver, so a receiver
        // added concurrently is counted before the stop decision.
        lock (_lockObject)
        {
            _rtpSessions.Remove(session);
            if (_rtpSessions.Count == 0)
            {
                StopSourceIfNoConnections();
            }
        }
    }

    private void StopSourceIfNoConnections()
    {
        _archiveChannelState.CancelStrategyForUnconnected();
    }
}

internal class ChannelLookup
{
    /// <summary>
    /// ChannelNum takes precedence over ChannelId when both are present.
    /// </summary>
    public static IChannelDescription ResolveChannel(RtspConnectionParameters query, IChannelAccessService rtspServerConfigsProvider)
    {
        if (query.ChannelNum.HasValue)
        {
            return rtspServerConfigsProvider.GetChannelDescription(query.ChannelNum.Value);
        }
        return rtspServerConfigsProvider.GetChannelDescription(query.ChannelId);
    }
}
