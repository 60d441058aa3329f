/*
 * Serves the raw request "specialarchiveevents" by returning archived events for one event id as
 * JSON. ProcessRequest closes the request body and validates the query parameters into the
 * per-request fields. It then collects the channels whose archive is not forbidden to the user's
 * group, optionally narrowed to one channel, and searches newest first for at most 1000 events.
 * Only events whose type carries the HTTP API attribute are serialized. The joined result is
 * written once as a chunked UTF-8 response. GetAndValidateParams must run before the search,
 * because BuildSearchParams reads the fields it fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

[RawRequestProcessorRegInfo(
    RequestName = "specialarchiveevents",
    NeedAuth = true,
    RequestProcessorType = typeof(SpecialArchiveEventsRequestProcessor))]
internal class SpecialArchiveEventsRequestProcessor : RawRequestProcessorBase
{
    /// <summary>
    /// Passed as itemsCount with offset 0, so a request returns only the first 1000 matches and
    /// cannot page past them.
    /// </summary>
    private const int _limit = 1000;
    private const string _emptyResult = "[]";        
    private readonly IArchiveEventsReaderFactory _eventsReaderFactory;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly HttpEventJsonSerializer _eventConverter;
    /// <summary>
    /// Filled by GetAndValidateParams for the current request. An absent or unparsable channelid
    /// leaves _channelId as Guid.Empty, which means all accessible channels.
    /// </summary>
    private DateTime _beginTime;
    private DateTime _endTime;
    private Guid _archiveEventId = Guid.Empty;
    private Guid _channelId = Guid.Empty;

    public SpecialArchiveEventsRequestProcessor(
        RequestValidator requestValidator,
        IAuthorizator authorizator,
        IChannelsConfigReader channelsConfigReader,
        IArchiveEventsReaderFactory archiveEventsReaderFactory)
        : base(requestValidator, authorizator, channelsConfigReader)
    {
        _eventConverter = new HttpEventJsonSerializer(channelsConfigReader);
        _channelsConfigReader = channelsConfigReader;
        _eventsReaderFactory = archiveEventsReaderFactory;           
    }

    /// <summary>
    /// Chunked and without keep-alive, with JSON content in UTF-8, and readable from any origin
    /// through the CORS header.
    /// </summary>
    protected override void SetResponseHeaders()
    {
        GetResponse().SetSendChunked(true);
        GetResponse().SetKeepAlive(false);
        GetResponse().SetContentType("application/json");
        GetResponse().SetContentEncoding(Encoding.UTF8);
        GetResponse().AddHeader("Access-Control-Allow-Origin", "*");
        AddDefaultHeaders();
    }

    public override void ProcessRequest()
    {
        EventLog.Log("SpecialArchiveEvents");
        GetRequest().GetInputStream().Close();

        // On failure nothing more is written here. Only a missing or invalid eventid gets an
        // explicit bad-request message from this class.
        if (!GetAndValidateParams())
        {
            return;
        }

        IArchiveEventsReader eventReader = _eventsReaderFactory.CreateArchiveEventsReader();

        // With a channel id given, the accessible list is filtered to that id alone. If the user
        // may not see that channel, the search gets an empty channel list.
        IEnumerable<Guid> channelIds = _channelId == Guid.Empty
            ? GetAccessedChannelIds()
            : GetAccessedChannelIds().Where(id => id == _channelId).ToList();

        List<string> resultItems = FindArchiveEvents(channelIds, eventReader);
        string responseString = BuildResponseString(resultItems);

        // Disposing the writer at the end of the using block also closes the response output
        // stream, which ends the chunked body.
        System.IO.StreamWriter resWriter = new StreamWriter(GetResponse().GetOutputStream(), Encoding.UTF8) { AutoFlush = true };

        using (resWriter)
        {
            resWriter.Write(responseString);
        }
    }

    /// <summary>
    /// Joins serialized items according to the Accept header, which must equal "application/json"
    /// exactly. Items a and b give "[a,b]" for that header. Any other value, including one with a
    /// charset suffix, gives "ab" with no separator or brackets. An empty list gives "[]" or "".
    /// </summary>
    private string BuildResponseString(List<string> resultItems)
    {
        string resultsJoinDelimeter = string.Empty;
        string mask = "{0}";

        if (GetRequest().GetHeaders()["Accept"] == "application/json")
        {
            resultsJoinDelimeter = ",";
            mask = "[{0}]";
        }

        string responseString = string.Join(resultsJoinDelimeter, resultItems);
        responseString = string.Format(mask, responseString);

        return responseString;
    }

    /// <summary>
    /// Authorization is checked first, then starttime, endtime and eventid, each of which is
    /// required. channelid is optional, so its result is ignored.
    /// </summary>
    private bool GetAndValidateParams()
    {
        if (!IsRequestAuthorized())
        {
            return false;
        }

        if (!CheckParametersCorrect("starttime", out _beginTime))
        {
            return false;
        }

        if (!CheckParametersCorrect("endtime", out _endTime))
        {
            return false;
        }

        if (!CheckParametersCorrect("eventid", out _archiveEventId))
        {
            WriteBadRequest("eventid is required");
            return false;
        }

        CheckParametersCorrect("channelid", out _channelId);
        return true;
    }

    /// <summary>
    /// A missing key returns false with MinValue. A time without an offset is read as UTC, and one
    /// with an offset is converted to UTC.
    /// </summary>
    private bool CheckParametersCorrect(string parameterName, out DateTime parameterValue)
    {
        parameterValue = DateTime.MinValue;

        return GetParameters().ContainsKey(parameterName) && DateTime.TryParse(GetParameters()[parameterName],
            System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out parameterValue);
    }

    /// <summary>
    /// A missing key or an unparsable value returns false and leaves the value as Guid.Empty.
    /// </summary>
    private bool CheckParametersCorrect(string parameterName, out Guid parameterValue)
    {
        parameterValue = Guid.Empty;

        return GetParameters().ContainsKey(parameterName) && Guid.TryParse(GetParameters()[parameterName], out parameterValue);
    }

    private SpecialEventsSearchParams BuildSearchParams(IEnumerable<Guid> channelIds, Guid eventId)
    {
        // Restricts the search strictly to the given channels, so an empty sequence selects no
        // channels.
        var strict = Gardalor.SelectedItemsStrict<Guid>.CreateStrictSelective(channelIds);

        return new SpecialEventsSearchParams(
                strict,
                eventId,
                SelectedItems<EventCategories>.CreateAll(),
                _beginTime,
                _endTime,
                descending: true,
                offsetCount: 0,
                itemsCount: _limit);
    }

    private List<string> FindArchiveEvents(IEnumerable<Guid> accessedChannelIds, IArchiveEventsReader eventReader)
    {
        SpecialEventsSearchParams searchParams = BuildSearchParams(accessedChannelIds, _archiveEventId);
        var results = eventReader.FindSpecialEvents(searchParams);
        return FillResults(results);
    }

    private List<string> FillResults(FindSpecialEventsResult results)
    {
        var resultItems = new List<string>();

        foreach (var eventItem in results.Events)
        {
            // Events whose type lacks the HTTP API attribute are dropped, so the response can hold
            // fewer items than the search returned.
            if (EventDescriptionBuilder.HasHttpApiAttribute(eventItem.RawEvent.GetType()))
            {
                // The description is looked up by the event type's GUID in the shared description
                // list.
                EventDescription eventDescription = EventDescriptionList.GetInstance().EventDescriptions[eventItem.RawEvent.GetType().GUID];
                var item = new EventEnvelope(
                    eventItem.RawEvent,
                    eventItem.ChannelId,
                    eventItem.EventCategory,
                    null,
                    eventDescription);
                
                string resultItem = this._eventConverter.Serialize(item);
                resultItems.Add(resultItem);
            }
        }

        return resultItems;
    }

    /// <summary>
    /// Returns a lazy sequence of the ids of channels whose bindings do not forbid archive access
    /// for the current user's group.
    /// </summary>
    private IEnumerable<Guid> GetAccessedChannelIds()
    {
        return _channelsConfigReader.GetAllConfigs()
            .Where(channelConfig => channelConfig.Bindings.IsArchiveForbidden(base.User.Group) == false)
            .Select(channelConfig => channelConfig.ChDef.Id);
    }
}
