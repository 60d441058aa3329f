/*
 * Answers which archive date intervals exist for a set of channels, keeping every interval it has
 * fetched in a per-instance cache. The public method first asks the server infos whether any
 * server reports interval support, then compares the requested range with the earliest cached
 * start and the latest cached end. It fetches only the uncovered side or sides, or the whole range
 * if a channel has no cached data. Each fetch goes through one helper that adds results to the
 * cache, and every answer is re-read from that cache.
 */
using Gardalor.Archiving;
using Gardalor.ClientServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Loads archive date intervals for channels and keeps them in a cache.
/// Only the parts of a requested range that are not cached yet are requested from the server.
/// </summary>
internal sealed class ArchiveIntervalLoader
{
    private readonly ArchiveClient _archiveClient;
    private readonly FrameDecoderKey _serverClient;
    /// <summary>
    /// Filled only by FindAndLoadMissingIntervalsAsync and read by every lookup, so cached data
    /// lasts as long as this loader.
    /// </summary>
    private readonly IntervalCache _intervalCache;

    public ArchiveIntervalLoader(ArchiveClient archiveClient, FrameDecoderKey serverClient)
    {
        _archiveClient = archiveClient;
        _serverClient = serverClient;
        _intervalCache = new IntervalCache();
    }

    #region Public API

    /// <summary>
    /// Returns the cached intervals for the given channels, loading the missing ones within the specified date range.
    /// </summary>
    public async Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channelIds, DateTime analyticsStartTime, DateTime maxTime)
    {
        // The server infos are fetched before the empty-channel check, so every call makes this
        // request even when channelIds is empty.
        var serverInfos = await _serverClient.GetServerInfosOutputAsync();
        bool isSupported = serverInfos.Any(serverInfoEx => serverInfoEx.IsArchiveIntervalsSupported);

        // An empty result is returned when no server reports support, without touching the cache.
        if (!channelIds.Any() || !isSupported)
        {
            return new List<ArchiveDateTimeInterval>();
        }

        var existingIntervals = _GetIntervalsForChannels(channelIds);
        if (!existingIntervals.Any())
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, analyticsStartTime, maxTime);
            return _GetIntervalsForChannels(channelIds);
        }

        var minIntervalByStartTime = _GetIntervalWithMinimumStartTime(channelIds);
        var maxIntervalByEndTime = _GetIntervalWithMaximumEndTime(channelIds);

        // Either helper returns null when even one requested channel has nothing cached, so the
        // whole range is fetched for all channels.
        if (minIntervalByStartTime == null || maxIntervalByEndTime == null)
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, analyticsStartTime, maxTime);
            return _GetIntervalsForChannels(channelIds);
        }

        // Both outer gaps are fetched, bounded by the earliest cached start and the latest cached
        // end.
        if (IntervalChecks.IsRangeOutsideBounds(analyticsStartTime, maxTime, minIntervalByStartTime, maxIntervalByEndTime))
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, analyticsStartTime, minIntervalByStartTime.StartArchiveDateTime);
            await FindAndLoadMissingIntervalsAsync(channelIds, maxIntervalByEndTime.EndArchiveDateTime, maxTime);
            return _GetIntervalsForChannels(channelIds);
        }

        bool needLoadStart = IntervalChecks.IsDateBeforeIntervalStart(analyticsStartTime, minIntervalByStartTime);
        bool needLoadEnd = IntervalChecks.IsDateAfterIntervalEnd(maxTime, maxIntervalByEndTime);

        // Each call fetches at most one side, and the start side comes first. If both sides are
        // short, the end side is fetched on a later call.
        if (needLoadStart)
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, analyticsStartTime, minIntervalByStartTime.StartArchiveDateTime);
            return _GetIntervalsForChannels(channelIds);
        }

        if (needLoadEnd)
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, maxIntervalByEndTime.EndArchiveDateTime, maxTime);
            return _GetIntervalsForChannels(channelIds);
        }

        // This is reached only when both ends are covered; a reported gap inside the range causes
        // the full range to be fetched again.
        if (IntervalChecks.IsDateBetweenIntervals(analyticsStartTime, maxTime, _GetIntervalsForChannels(channelIds)))
        {
            await FindAndLoadMissingIntervalsAsync(channelIds, analyticsStartTime, maxTime);
        }

        return _GetIntervalsForChannels(channelIds);
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Because the comparison is strict, ties keep the first interval found. With no cached
    /// intervals the start value stays at DateTime.MaxValue and the result is null.
    /// </summary>
    private ArchiveDateTimeInterval _GetIntervalWithMinimumStartTime(List<Guid> channelIds)
    {
        var intervals = _GetIntervalsForChannels(channelIds);
        ArchiveDateTimeInterval firstInterval = null;
        DateTime minStartTime = DateTime.MaxValue;

        foreach (var interval in intervals)
        {
            if (interval.StartArchiveDateTime < minStartTime)
            {
                minStartTime = interval.StartArchiveDateTime;
                firstInterval = interval;
            }
        }

        // For channels A and B with only A cached, the earliest interval of A is found but null is
        // returned.
        bool allHaveIntervals = channelIds.All(a => intervals.Any(i => i.ChannelId.Equals(a)));
        return allHaveIntervals ? firstInterval : null;
    }

    private ArchiveDateTimeInterval _GetIntervalWithMaximumEndTime(List<Guid> channelIds)
    {
        var intervals = _GetIntervalsForChannels(channelIds);
        ArchiveDateTimeInterval firstInterval = null;
        DateTime maxEndTime = DateTime.MinValue;

        foreach (var interval in intervals)
        {
            if (interval.EndArchiveDateTime > maxEndTime)
            {
                maxEndTime = interval.EndArchiveDateTime;
                firstInterval = interval;
            }
        }

        bool allHaveIntervals = channelIds.All(a => intervals.Any(i => i.ChannelId.Equals(a)));
        return allHaveIntervals ? firstInterval : null;
    }

    /// <summary>
    /// Filters the whole cache on every call, so each call scans every cached interval.
    /// </summary>
    private List<ArchiveDateTimeInterval> _GetIntervalsForChannels(List<Guid> channelIds)
    {
        return _intervalCache.Intervals
            .Where(i => channelIds.Contains(i.ChannelId))
            .ToList();
    }

    #endregion

    #region Private Async Methods

    /// <summary>
    /// Any exception is logged and swallowed, so callers just read the cache as it stands.
    /// </summary>
    private async Task FindAndLoadMissingIntervalsAsync(List<Guid> channelIds, DateTime starTime, DateTime endTime)
    {
        try
        {
            var intervals = await _archiveClient.GetArchiveDateTimeIntervalsAsync(channelIds,
                starTime.Date, endTime.Date);

            // Intervals are converted to local time before caching, so all comparisons against the
            // request use local times.
            _intervalCache.AddIntervals(intervals.Select(interval => interval.ToLocalDateTime()).ToList());
        }
        catch (Exception e)
        {
            ErrorLogger.LogError(e, "Error processing archive intervals");
        }
    }

    #endregion
}
