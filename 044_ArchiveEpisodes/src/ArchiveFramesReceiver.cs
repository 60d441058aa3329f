/*
 * Runs a worker that downloads archive frames for one channel, from one episode when an episode id
 * is set and from the channel's archive otherwise, and passes them to the inherited FrameQueue.
 * The work function keeps opening new ArchiveConnection instances until the worker is canceled or
 * the base class reports enough frames. Each raw frame received is buffered by type and is
 * normally sent at once. An end-of-archive marker flushes the buffers, sends a final notification
 * and ends the worker by throwing. A null read, or no activity for 15000 ms, only causes a
 * reconnect, and however the worker ends, the queue is told it is disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ArchiveEpisodes;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

/// <summary>
/// Downloads frames of one archive episode (or, with no episode, of the channel's archive on the server) over a
/// connection and hands them to the frame queue in batches. Each failed or timed-out connection is reopened until
/// cancellation or enough frames.
/// </summary>
internal class ArchiveFramesReceiver : ArchiveFramesReceiverBase
{
    private readonly AuthInfo _authInfo;
    private readonly ServerUrls _urls;
    /// <summary>
    /// When null, requests target the channel archive instead of a single episode.
    /// </summary>
    private readonly long? _episodeId;
    /// <summary>
    /// Frames received but not yet handed to FrameQueue. In normal mode these lists hold at most
    /// the one frame just added; in forward one-frame mode they grow until end of archive or the
    /// next reconnect.
    /// </summary>
    private readonly List<RawFrameWrapper> _rawVideoFrames = new List<RawFrameWrapper>();
    private readonly List<RawFrameWrapper> _rawSoundFrames = new List<RawFrameWrapper>();
    /// <summary>
    /// Tick-count time of the last activity, in milliseconds, used by ReceiveFrame for the 15000 ms
    /// inactivity timeout.
    /// </summary>
    private int _lastReceiveTimeTick = Environment.TickCount;
    private readonly IMcLogger _logger = ErrorLogger.GetLogger("ArchiveService");

    public ArchiveFramesReceiver(
        ArchiveFramesReceiverParams receiverParams,
        FramesDistributor framesDistributor,
        int maxBufferedVideoFrames,
        AuthInfo authInfo,
        ServerUrls urls,
        long? episodeId) : base(receiverParams, framesDistributor, maxBufferedVideoFrames)
    {
        _authInfo = authInfo;
        _urls = urls;
        _episodeId = episodeId;
    }

    protected override void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs)
    {
        // The parameters come from the thread arguments, not from the constructor, and they are
        // reused unchanged for every reconnect.
        if (!(threadArgs.Parameter is ArchiveFramesReceiverParams initReceiverParams))
        {
            _logger.LogError("DownloadFramesWorkFunc not started. InitReceiverParams == null");
            return;
        }

        try
        {
            _logger.LogDebug("Initialize: find archives");

            // Only the first request uses the caller's search type; every reconnect asks to
            // continue in the playback direction.
            var isInitialConnection = true;
            while (threadArgs.IsNotCanceled && !IsFramesEnough)
            {
                Request request = GetEpisodeFramesRequest(initReceiverParams, isInitialConnection);
                isInitialConnection = false;

                _logger.LogDebug($"Try connect: url={_urls}, " + $"timeLocal={initReceiverParams.VideoLink.timestmp.ToLocalTime():O}");

                using (var client = new ArchiveConnection(request))
                {
                    _logger.LogDebug("Connected to archive");
                    try
                    {
                        AfterSuccessfulInitialization();

                        while (threadArgs.IsNotCanceled && !IsFramesEnough)
                        {
                            var frameWrapper = ReceiveFrame(client);

                            if (frameWrapper != null)
                            {
                                // Checked again after the blocking receive so that a frame
                                // arriving once the base class has enough is not processed.
                                if (IsFramesEnough)
                                {
                                    break;
                                }

                                // SendCollectedFrames throws EndOfArchiveException, so control
                                // leaves both loops here and never reaches the raw-frame branch.
                                if (frameWrapper is EndOfArchiveFrame)
                                {
                                    SendCollectedFrames(initReceiverParams);
                                }

                                if (frameWrapper is RawFrameWrapper rawFrame)
                                {
                                    ProcessFrame(rawFrame, initReceiverParams);
                                }
                            }
                        }
                    }
                    catch (TimeoutException ex)
                    {
                        // Only this class's nested TimeoutException is caught here. After it is
                        // logged, the using block disposes the connection and the outer loop opens
                        // a new one.
                        _logger.LogException(ex, "Timeout exception: " + ex.Message);
                    }
                }
            }
        }
        catch (EndOfArchiveException ex)
        {
            // The final notification was already sent by SendCollectedFrames, so this exit sends
            // nothing more.
            _logger.LogDebug("Finish: reason = " + ex.Message);
        }
        catch (ServerConnectionException ex)
        {
            _logger.LogException(ex, "Finish: connection exception");
            // A connection failure ends the download instead of reconnecting. The queue gets a
            // video notification with no frames, no link and no flag.
            FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(
                initReceiverParams.SessionId,
                FrameTypes.Video,
                null,
                null,
                null));
        }
        catch (Exception ex)
        {
            ErrorLogger.LogException(ex, "Unknown exception in receiving archive episode frames");
            _logger.LogException(ex, "Unknown exception in receiving archive episode frames");
            FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(
                initReceiverParams.SessionId,
                FrameTypes.Video,
                null,
                null,
                null));
        }
        finally
        {
            // Runs on every exit, including cancellation, enough frames, end of archive and
            // errors.
            FrameQueue.Disconnected(true);
        }
    }

    private void ProcessFrame(RawFrameWrapper rawFrame, ArchiveFramesReceiverParams initReceiverParams)
    {
        _lastReceiveTimeTick = Environment.TickCount;

        if (rawFrame.IsVideoFrame())
        {
            _rawVideoFrames.Add(rawFrame);
        }
        else if (rawFrame.IsSoundFrame())
        {
            _rawSoundFrames.Add(rawFrame);
        }

        // In forward one-frame mode, frames stay buffered and are sent only when the
        // end-of-archive marker arrives.
        if (initReceiverParams.IsForward && initReceiverParams.OneVideoFrameOnly)
        {
            return;
        }

        if (rawFrame.IsVideoFrame())
        {
            SendCollectedVideoFrames(initReceiverParams);
        }
        else if (rawFrame.IsSoundFrame())
        {
            SendCollectedSoundFrames(initReceiverParams);
        }
    }

    private void SendCollectedFrames(ArchiveFramesReceiverParams a)
    {
        if (_rawVideoFrames.Any())
            SendCollectedVideoFrames(a);

        if (_rawSoundFrames.Any())
            SendCollectedSoundFrames(a);

        FrameQueue.NotifyDownloadFramesEnd(new FrameWithRequestId(a.SessionId, FrameTypes.Video, null, null, true));

        throw new EndOfArchiveException("End Of Archive");
    }

    private Request GetEpisodeFramesRequest(ArchiveFramesReceiverParams a, bool init)
    {
        FrameLink vLinkLocal = a.VideoLink;
        // The sound request starts at the video frame's link, or is absent when the caller gave no
        // sound link.
        FrameLink sLinkLocal = a.SoundLink == null ? null : vLinkLocal;
        // For example, init=false with IsForward=true gives GeForward, and IsForward=false gives
        // LeBackward.
        SearchTypes searchType = init ? a.SearchType : a.IsForward ? SearchTypes.GeForward : SearchTypes.LeBackward;

        var sectingParamsLocal = new ArchiveFramesReceiverParams(a.GroupId, a.ChannelId, vLinkLocal, sLinkLocal, a.SessionId,
            a.IsForward, a.Speed, a.CanSkipFrames, a.ForceOnlyI, a.ForceOnlyIfromDb, a.OneVideoFrameOnly, searchType, a.DisableOldArchive);

        if (_episodeId == null)
        {
            // Both request kinds also carry the base-class _lastConnectionFrameNum.
            return new ArchiveFramesRequest(_urls, sectingParamsLocal, _lastConnectionFrameNum, _authInfo);
        }
        return new EpisodeFramesRequest(_urls, sectingParamsLocal, _lastConnectionFrameNum, _episodeId.Value, _authInfo);
    }

    /// <summary>
    /// Resets the inactivity clock so the 15000 ms limit counts from the new connection, and
    /// discards frames left buffered by a dropped connection.
    /// </summary>
    private void AfterSuccessfulInitialization()
    {
        _lastReceiveTimeTick = Environment.TickCount;
        ReleaseVideoFrames();
        ReleaseSoundFrames();
    }

    private object ReceiveFrame(ArchiveConnection a)
    {
        if (!FrameQueue.IsConnected())
        {
            // No frame is read while the queue is disconnected. The activity tick is not updated
            // during these sleeps, so if they add up to more than 15000 ms, the next read attempt
            // times out and reconnects.
            System.Threading.Thread.Sleep(_lastDownloadFramesFrequency);
            return null;
        }

        // Uses TimeHelper to check the tick counter against the last activity; a hit is handled
        // like a lost connection.
        if (TimeHelper.IsTimedOutWithoutWarning(_lastReceiveTimeTick, 15000))
            throw new TimeoutException("no activity detected");

        var frameWrapper = a.ReceiveObject();
        _lastReceiveTimeTick = Environment.TickCount;

        // A null read is treated as a dead connection and leads to a reconnect rather than to the
        // end of the download.
        if (frameWrapper == null)
            throw new TimeoutException("received null object");

        return frameWrapper;
    }

    private void SendCollectedVideoFrames(ArchiveFramesReceiverParams a)
    {
        // ToArray copies the buffer before ReleaseVideoFrames clears it. Last() on the next line
        // requires a non-empty list, which both callers ensure.
        var frameRef = new FrameRef(_rawVideoFrames.ToArray(), a.ChannelId);
        // The link points at the newest frame in the batch, so it marks where this batch ends.
        var frameLink = new FrameLink(a.ChannelId, _rawVideoFrames.Last().TimeStamp, null);
        using (var videoFramesWrapper = new FrameWithRequestId(a.SessionId, FrameTypes.Video, frameRef, frameLink, null))
        {
            FrameQueue.NotifyDownloadFramesEnd(videoFramesWrapper);
        }

        ReleaseVideoFrames();
    }

    private void SendCollectedSoundFrames(ArchiveFramesReceiverParams a)
    {
        var frameRef = new FrameRef(_rawSoundFrames.ToArray(), a.ChannelId);
        var frameLink = new FrameLink(a.ChannelId, _rawSoundFrames.Last().TimeStamp, null);
        using (var soundFramesWrapper = new FrameWithRequestId(a.SessionId, FrameTypes.Sound, frameRef, frameLink, null))
        {
            FrameQueue.NotifyDownloadFramesEnd(soundFramesWrapper);
        }

        ReleaseSoundFrames();
    }

    private void ReleaseVideoFrames()
    {
        // DelConsumersForIEnumerable must run before Clear, while the list still holds the frames.
        _rawVideoFrames.DelConsumersForIEnumerable();
        _rawVideoFrames.Clear();
    }

    private void ReleaseSoundFrames()
    {
        _rawSoundFrames.DelConsumersForIEnumerable();
        _rawSoundFrames.Clear();
    }

    /// <summary>
    /// Used only as a control-flow signal to leave both download loops after the final
    /// notification.
    /// </summary>
    private class EndOfArchiveException: Exception
    {
        public EndOfArchiveException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Shadows System.TimeoutException inside this class, so the catch in the work function handles
    /// only these two internal timeout cases.
    /// </summary>
    private class TimeoutException : Exception
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }
}
