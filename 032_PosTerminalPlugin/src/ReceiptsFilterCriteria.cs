/*
 * Carries one immutable set of receipt search settings, built by the filter view model and handed
 * to the archive provider; the journal view model also reads the sort order from it.
 */
using System;
using System.Collections.Generic;

internal class ReceiptsFilterCriteria
{
    private readonly bool _isEventsOrderDescending;
    private readonly bool _isDateFilterEnabled;
    private readonly bool _isKeywordFilterEnabled;
    private readonly DateTime _dateFrom;
    private readonly DateTime _dateTo;
    private readonly string[] _keywords;
    /// <summary>
    /// Stored as given, so a lazy LINQ query passed in is re-run on each enumeration.
    /// </summary>
    private readonly IEnumerable<Guid> _channelIds;
    private readonly double _receiptAmountFrom;
    private readonly double _receiptAmountTo;

    /// <summary>
    /// Both date bounds and both amount bounds share a type, so swapping them at the call site
    /// still compiles. Pass them in the parameter order shown, which differs from the field order.
    /// </summary>
    public ReceiptsFilterCriteria(
        bool isDateFilterEnabled,
        DateTime dateFrom,
        DateTime dateTo,
        bool isEventsOrderDescending,
        bool isKeywordFilterEnabled,
        string[] keywords,
        IEnumerable<Guid> channelIds,
        double receiptAmountFrom,
        double receiptAmountTo)
    {
        _isDateFilterEnabled = isDateFilterEnabled;
        _isEventsOrderDescending = isEventsOrderDescending;
        _isKeywordFilterEnabled = isKeywordFilterEnabled;
        _dateFrom = dateFrom;
        _dateTo = dateTo;
        _keywords = keywords;
        _channelIds = channelIds;
        _receiptAmountFrom = receiptAmountFrom;
        _receiptAmountTo = receiptAmountTo;
    }

    public bool IsEventsOrderDescending => _isEventsOrderDescending;

    public bool IsDateFilterEnabled => _isDateFilterEnabled;

    public bool IsKeywordFilterEnabled => _isKeywordFilterEnabled;

    public DateTime DateFrom => _dateFrom;

    public DateTime DateTo => _dateTo;

    public string[] Keywords => _keywords;

    public IEnumerable<Guid> ChannelIds => _channelIds;

    public double ReceiptAmountFrom => _receiptAmountFrom;

    public double ReceiptAmountTo => _receiptAmountTo;
}
