/*
 * Feeds a scrollable list view with POS receipt events read from the archive, one page at a time
 * in either time direction. The list view calls the two explicit interface methods with a time
 * boundary; each one combines that boundary with the date filter from the shared criteria object
 * and hands off to a paging loop. The loop queries the archive, turns matching events into receipt
 * list items, and raises NewItemsFromArchive for each page. It then raises EndOfItems once to say
 * whether more items may exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using PosTerminalPlugin.EventsReceiving.Events;

internal class ReceiptArchiveProvider : IDisposable, IScrollableListViewArchiveProvider
{
    public event Action<List<IScrollableListViewItem>> NewItemsFromArchive;

    public event Action<StatusOfArchiveRequest> EndOfItems;

    /// <summary>
    /// Fixed at 200, while ArchiveRequestCount is fixed at 25.
    /// </summary>
    public int MaxItemsCountInLogic => _eventsListPageSize;

    public int ArchiveRequestCount => _consumedEventsListPageSize;

    private readonly IPluginClientToolSet _pluginToolSet;

    private readonly ReceiptsFilterCriteria _viewModel;

    private readonly int _eventsListPageSize = 200;

    private readonly int _consumedEventsListPageSize = 25;

    #region [  Construction  ]

    public ReceiptArchiveProvider(IPluginClientToolSet pluginToolSet, ReceiptsFilterCriteria pluginOptionsManager)
    {
        _pluginToolSet = pluginToolSet;
        _viewModel = pluginOptionsManager;
    }

    /// <summary>
    /// Clears both event subscriber lists, so no further pages reach listeners after disposal.
    /// </summary>
    public void Dispose()
    {
        NewItemsFromArchive = null;
        EndOfItems = null;
    }

    #endregion [  Construction  ]

    #region [  IScrollableListViewArchiveProvider  ]

    /// <summary>
    /// This is async void, so every exception is handled here. Cancellation reports NoMoreItems,
    /// and any other error is only logged, with no EndOfItems raised.
    /// </summary>
    async void IScrollableListViewArchiveProvider.GetArchiveItemsSortByDesc(DateTime? maxTime, int count)
    {
        try
        {
            var convertedMaxTime = maxTime?.ToUniversalTime();
            var newMaxTime = _viewModel.IsDateFilterEnabled
                                 ? _viewModel.DateTo
                                 : convertedMaxTime;
            // A comparison with a null side is false, so the filter's DateTo wins. For example, a
            // 10:00 boundary against a DateTo of 09:00 gives 09:00.
            var finalMaxTime = convertedMaxTime < newMaxTime
                                    ? convertedMaxTime
                                    : newMaxTime;
            var minTime = _viewModel.IsDateFilterEnabled
                              ? _viewModel.DateFrom
                              : (DateTime?)null;

            await ArchiveEventsAsync(
                count,
                minTime,
                finalMaxTime,
                false);
        }
        catch (OperationCanceledException)
        {
            EndOfItems?.Invoke(StatusOfArchiveRequest.NoMoreItems);
        }
        catch (Exception ex)
        {
            ErrorLogger.HandleLog4NetError(ex, "Failed to receive POS events descending");
        }
    }

    async void IScrollableListViewArchiveProvider.GetArchiveItemsSortByAsc(DateTime? minTime, int count)
    {
        try
        {
            var convertedMinTime = minTime?.ToUniversalTime();
            var newMinTime = _viewModel.IsDateFilterEnabled
                                 ? _viewModel.DateFrom
                                 : convertedMinTime;
            // Takes the later of the two bounds; as with the descending case, a null on either
            // side picks newMinTime.
            var finalMinTime = convertedMinTime > newMinTime
                                   ? convertedMinTime
                                   : newMinTime;
            var maxTime = _viewModel.IsDateFilterEnabled
                              ? _viewModel.DateTo
                              : (DateTime?)null;

            await ArchiveEventsAsync(
                count,
                finalMinTime,
                maxTime,
                true);
        }
        catch (OperationCanceledException)
        {
            EndOfItems?.Invoke(StatusOfArchiveRequest.NoMoreItems);
        }
        catch (Exception ex)
        {
            ErrorLogger.HandleLog4NetError(ex, "Failed to receive POS events ascending");
        }
    }

    /// <summary>
    /// Keeps requesting pages of up to `items` events until enough receipt items have been counted
    /// or the archive returns a short page.
    /// </summary>
    private async Task ArchiveEventsAsync(
        int items,
        DateTime? fromTime,
        DateTime? toTime,
        bool isEventsListOrderAscending)
    {
        var countItemsExceptConsumed = 0;
        DateTime? newestTime = fromTime;
        DateTime? oldestTime = toTime;

        while (countItemsExceptConsumed < items)
        {
            var eventsFromArchive = await GetPosEventsAsync(
                _viewModel.ChannelIds,
                items,
                newestTime,
                oldestTime,
                isEventsListOrderAscending);

            var receiptListItems = ConvertToReceiptListItems(eventsFromArchive);

            // Only events that survived conversion are counted, so a page full of non-receipt
            // events can trigger another request.
            countItemsExceptConsumed += receiptListItems.Count;

            NewItemsFromArchive?.Invoke(receiptListItems);

            // A page shorter than requested means the archive has nothing more in this range.
            if (eventsFromArchive.Length < items)
                break;

            // In ascending order the lower bound moves up to the last event's time; in descending
            // order the upper bound moves down to it.
            if (isEventsListOrderAscending)
            {
                newestTime = eventsFromArchive.Last().RawEvent.EventTime;
            }
            else
            {
                oldestTime = eventsFromArchive.Last().RawEvent.EventTime;
            }
        }

        // With items = 25, a first page of 12 events breaks the loop with at most 12 counted,
        // which gives NoMoreItems. Full pages yielding 20 and then 10 receipts reach 30, which
        // gives Updated.
        var receiptStatus = countItemsExceptConsumed < items
                                ? StatusOfArchiveRequest.NoMoreItems //No more records, don't need additional request
                                : StatusOfArchiveRequest.Updated; //We can take more records - ask for it

        EndOfItems?.Invoke(receiptStatus);
    }

    private List<IScrollableListViewItem> ConvertToReceiptListItems(IArchiveEvent[] posEvents)
    {
        var listItems = new List<IScrollableListViewItem>();

        foreach (var posEvent in posEvents)
        {
            // Skips events that are not finished receipts, and events whose channel the config
            // reader cannot find.
            if (posEvent.RawEvent is not PosTerminalFinishedReceiptEvent rawEvent)
                continue;

            var description = _pluginToolSet.ConfigReader.FindChannel(posEvent.ChannelId);

            if (description == null)
                continue;

            var receiptModel = new ReceiptListItem(
                description.Name,
                posEvent.ChannelId,
                rawEvent);

            listItems.Add(receiptModel);
        }

        return listItems;
    }

    private async Task<IArchiveEvent[]> GetPosEventsAsync(
        IEnumerable<Guid> cameraIds,
        int eventsCount,
        DateTime? fromTime,
        DateTime? toTime,
        bool isEventsListOrderAscending)
    {
        var rawQueryOptions = new RawQueryOptions();
        // The receipt amount range is always added, but the keyword comparisons are added only
        // when that filter is on.
        MaybeApplyPosTerminalFilter(rawQueryOptions);
        MaybeIncludeReceiptAmountFilter(rawQueryOptions);

        var searchParams = new SpecialEventsSearchParams(
            SelectedItemsStrict<Guid>.CreateStrictSelective(cameraIds),
            new Guid("0A91386D-FB63-4574-BDE5-4F5030F63A8C"),
            SelectedItems<EventCategories>.CreateAll(),
            fromTime,
            toTime,
            isEventsListOrderAscending,
            0,
            eventsCount,
            null,
            rawQueryOptions,
            true,
            null);

        var searchResult = await _pluginToolSet.ArchiveEventsReader.RequestEventsAsync(searchParams);

        // A null result becomes an empty array, so the caller's length check sees a short page and
        // stops.
        var results = searchResult?.Events ?? Array.Empty<IArchiveEvent>();

        return results;
    }

    private void MaybeApplyPosTerminalFilter(RawQueryOptions options)
    {
        if (!_viewModel.IsKeywordFilterEnabled)
            return;

        // Adds one Like comparison for each keyword.
        foreach (var posTerminal in _viewModel.Keywords)
        {
            options.AddComparison(
                1,
                ArchiveDbDataComparisonTypes.Like,
                posTerminal);
        }
    }

    private void MaybeIncludeReceiptAmountFilter(RawQueryOptions options)
    {
        // Both ends of the amount range are inclusive.
        options.AddComparison(
            2,
            ArchiveDbDataComparisonTypes.GreaterOrEqual,
            _viewModel.ReceiptAmountFrom);

        options.AddComparison(
            2,
            ArchiveDbDataComparisonTypes.LessOrEqual,
            _viewModel.ReceiptAmountTo);
    }

    #endregion [  IScrollableListViewArchiveProvider  ]
}
