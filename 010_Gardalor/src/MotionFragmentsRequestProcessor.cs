/*
 * Serves the motionfragments request: it either forwards the request to another configured server
 * and relays that server's response bytes, or reads motion-detected events from the local video
 * server and returns them merged into fragments as JSON. ProcessRequest drives the flow, and
 * TryGetInputParams fills a MotionFragmentsQuery or writes the error response itself. On the local
 * path, events are fetched five cameras at a time from the Motion archive, and also from the HLS
 * archive when the archive server lists it. They are then deduplicated, sorted and passed to
 * MotionFragmentMerger, and both paths set the JSON callback and content length before writing the
 * body.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using System.Threading;
using Gardalor.ClientServer.RawProcessors;
using Gardalor.ClientServer.RawProcessors.MotionFragments;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using System.Text;
using Gardalor.NewArchive;
using Gardalor.Util;

/// <summary>
/// Registration requires authentication, so User is available for the archive-rights check and for
/// forwarding credentials.
/// </summary>
[RawRequestProcessorRegInfo(
    NeedAuth = true, NeedLicense = true, RequestName = "motionfragments", RequestProcessorType = typeof(MotionFragmentsRequestProcessor))]
class MotionFragmentsRequestProcessor : HttpHandlerBase
{
    private readonly IAuthorizator _authorizator;
    private readonly VideoServerProvider _videoServerProvider;
    private readonly ArchiveInfoService _archiveInfoService;
    private readonly MotionFragmentMerger _motionFragmentMerger;
    private readonly ICommonConfigReader _commonConfigReader;

    public MotionFragmentsRequestProcessor(
        IAuthorizator authorizator, VideoServerProvider videoServerProvider,
        ArchiveInfoService archiveInfoService, ICommonConfigReader commonConfigReader)
    {
        _authorizator = authorizator;
        _videoServerProvider = videoServerProvider;
        _archiveInfoService = archiveInfoService;
        _commonConfigReader = commonConfigReader;
        // The merger is created per processor rather than injected.
        _motionFragmentMerger = new MotionFragmentMerger();
    }

    public override void ProcessRequest()
    {
        EventLog.Log("MotionFragments");
        // All input comes from the query string, so the request body is closed unread.
        GetRequest().GetInputStream().Close();

        // TryGetInputParams has already written the error response when it returns false.
        if (!TryGetInputParams(out var ip))
        {
            return;
        }

        var requestContext = RequestContext.Create(GetRequestParams(), GetRequest().GetQueryString(), true);
        // When either target URL is given, TryGetInputParams returned before parsing cameras,
        // times and limits, so this path forwards the original parameters instead of using ip's
        // other fields.
        if (!ip.RedirectServerUrls.IsUrlsNullOrEmpty())
        {
            RedirectWebSocketRequest(ip.RedirectServerUrls, requestContext);
            return;
        }

        var fragments = ReadMotionFragments(ip.FromTimeUtc, ip.ToTimeUtc, ip.CamerasIds, ip.Limit, ip.MergeToleranceSec);

        string motionFragmentsJson = requestContext.MotionFragmentsToJson(fragments);

        byte[] responseData = Encoding.UTF8.GetBytes(motionFragmentsJson);
        GetResponse().SetJsonCallBack(requestContext.JsonCallBack);
        GetResponse().SetContentLength(responseData.Length);
        GetResponse().GetOutputStream().Write(responseData, 0, responseData.Length);
    }

    private List<MotionFragment> ReadMotionFragments(
        DateTime fromTime, DateTime toTime, List<Guid> camerasIds, int limit, int mergeTolerance)
    {
        // Querying six minutes before the requested start also finds events that began earlier but
        // whose motion runs into the window; with reqFrom 10:00 the query starts at 09:54, and an
        // event from 09:57 to 10:02 is kept.
        var reqFrom = fromTime; // required time from
        var extendedToMinutes = 6;
        var extendedFromTime = reqFrom.AddMinutes(-extendedToMinutes); // internal prefetch time from

        var motionArchiveEvents = GetMotionDetectedEvents(
            extendedFromTime, toTime, camerasIds, limit, ArchiveTypes.Motion);
        var evRec = new List<IArchiveEvent>();
        if (IsTimelineInHlsArchive(_archiveInfoService))
        {
            evRec = GetMotionDetectedEvents(
                extendedFromTime, toTime, camerasIds, limit, ArchiveTypes.HLS);
        }

        // Events found in both archives are collapsed by the comparer. SkipWhile drops only the
        // leading run of events that ended before reqFrom, so after the first event reaching
        // reqFrom nothing more is removed. The cast relies on BuildFindOptions filtering by
        // MotionDetectedEvent's type GUID, and the query is evaluated lazily by the merger.
        var events = motionArchiveEvents.Concat(evRec)
            .Distinct(new ArchiveEventEqualityComparer())
            .OrderBy(x => x.RawEvent.EventTime)
            .SkipWhile(x => ((MotionDetectedEvent)x.RawEvent).EndMotionTimeUtc < reqFrom);

        // Tolerance is converted from seconds to milliseconds, so 3 becomes 3000; zero or negative
        // uses the overload without a tolerance.
        return mergeTolerance > 0 ? _motionFragmentMerger.MergeFragmentParts(events, mergeTolerance * 1000, limit)
            : _motionFragmentMerger.MergeFragmentParts(events, limit);
    }

    private List<IArchiveEvent> GetMotionDetectedEvents(
        DateTime fromTime, DateTime toTime, List<Guid> camerasIds, int eventsReadLimit, ArchiveTypes archiveType)
    {
        var allEvents = new List<IArchiveEvent>();
        // Twelve cameras give ceil(2.4) = 3 requests of 5, 5 and 2 cameras, and an empty list
        // gives none. The read limit applies to each request, so the combined list can exceed it
        // before merging.
        var requestPartsCount = (int)Math.Ceiling(camerasIds.Count / 5.0);
        for (int part = 0; part < requestPartsCount; part++)
        {
            var curGuids = camerasIds.Skip(part * 5).Take(5).ToList();
            var findOptions = BuildFindOptions(fromTime, toTime, curGuids, archiveType, eventsReadLimit);
            var curEvents = FindSpecialEvents(findOptions);
            allEvents.AddRange(curEvents);
        }
        return allEvents;
    }

    private List<IArchiveEvent> FindSpecialEvents(FindSpecialEventsOptions findOptions)
    {
        // The events come back through the out parameter.
        _videoServerProvider.GetVideoServer().FindSpecialEvents(findOptions, out var events);
        return events;
    }

    private FindSpecialEventsOptions BuildFindOptions(
        DateTime fromTime, DateTime toTime, List<Guid> camerasIds, ArchiveTypes archiveType, int limit)
    {
        // A strict selection restricts the search to exactly the given cameras.
        var camerasIdsSelectedItems = SelectedItemsStrict<Guid>.CreateStrictSelective(camerasIds);
        var eventCategoriesSelectedItems = SelectedItems<EventCategories>.CreateAll();
        var eventType = typeof(MotionDetectedEvent).GUID;

        var findOptions = new FindSpecialEventsOptions(
            camerasIdsSelectedItems, eventType, eventCategoriesSelectedItems,
            fromTime, toTime, isFindOnlyVisibleEvents: true,
            minPreTime: 0, limitCount: limit, eventText: null,
            defaultArchive: archiveType, rawQueryOptions: null,
            useBoundaryDates: true,
            allowedChannelIdSelection: null);
        return findOptions;
    }

    private bool IsTimelineInHlsArchive(ArchiveInfoService archiveInfoService)
    {
        var archiveServerId = _videoServerProvider.GetArchiveServerId();
        // HLS is reported only when the archive server is known, its info is non-null and its type
        // list contains HLS.
        if (!archiveInfoService.GetArchiveServerInfos().TryGetValue(archiveServerId, out var info)) return false;
        if (info == null) return false;
        return info.AvailableArchiveTypes != null && info.AvailableArchiveTypes.Contains(ArchiveTypes.HLS);
    }

    private void RedirectWebSocketRequest(ServerUrls targetServerUrls, RequestContext requestContext)
    {
        // correcting server urls
        var localWsUrl = CorrectUrl(targetServerUrls.LocalUrl);
        var externalWsUrl = CorrectUrl(targetServerUrls.ExternalUrl);
        var correctedUrls = new ServerUrls(localWsUrl, externalWsUrl);

        // The async calls are waited on synchronously. A non-success status throws in
        // EnsureSuccessStatusCode and, like any other failure, becomes a 500 carrying the
        // exception message.
        try
        {
            var authorizedRequest = new AuthorizedHttpRequest();
            // The forwarded request carries the current user's auth info.
            AuthorizationHelper.SetupUser(authorizedRequest, User.GetAuthInfo());
            var response = AuthorizationHelper.GetResponseAsync(authorizedRequest, correctedUrls, CancellationToken.None)
                .GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            var responseBytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            GetResponse().SetJsonCallBack(requestContext.JsonCallBack);
            GetResponse().SetContentLength(responseBytes.Length);
            GetResponse().GetOutputStream().Write(responseBytes, 0, responseBytes.Length);
        }
        catch (Exception ex)
        {
            ResponseError(HttpStatusCode.InternalServerError, ex.Message);
        }
    }

    private bool TryGetInputParams(out MotionFragmentsQuery inParams)
    {
        inParams = new MotionFragmentsQuery();

        try
        {
            // Without a query string there is nothing to parse, so a 400 is returned early.
            if (GetRequest().GetRawUrl().IndexOf('?') == -1)
            {
                ResponseError(HttpStatusCode.BadRequest, "Input parameters required");
                return false;
            }

            var targetServerUrl = GetRequest().GetQueryString().Get("targetserverurl");
            var targetExternalServerUrl = GetRequest().GetQueryString().Get("targetexternalserverurl");
            inParams.RedirectServerUrls = new ServerUrls(targetServerUrl, targetExternalServerUrl);

            if (!inParams.RedirectServerUrls.IsUrlsNullOrEmpty())
            {
                var redirectServerUrls = inParams.RedirectServerUrls;
                // A redirect is accepted only if some configured server's URLs for the current
                // protocol equal the requested pair; otherwise 403.
                if (!_commonConfigReader.GetCommonConfig().Servers.Any(server => server.GetServerUrls(NetworkProtocolSettings.GetProtocol()).Equals(redirectServerUrls)))
                {
                    ResponseError(HttpStatusCode.Forbidden, "Unknown target server");
                    return false;
                }
                return true;
            }

            if (GetRequestParams().ContainsKey("camerasids"))
            {
                // Split with no arguments splits on whitespace and keeps empty entries, so two
                // adjacent spaces yield an empty string that Guid.Parse rejects, ending in a 400
                // from the catch block.
                var list = GetRequestParams()["camerasids"]
                    .Split().Select(cameraIdStr => Guid.Parse(cameraIdStr)).ToList();
                inParams.CamerasIds = list;
            }
            else
            {
                ResponseError(HttpStatusCode.BadRequest, "Channels Ids required");
                return false;
            }

            // Cameras without archive rights are dropped silently, and a 403 is returned only when
            // none remain.
            inParams.CamerasIds.RemoveAll(cameraId => !_authorizator.IsGrantedArchiveForUser(User, cameraId));
            if (!inParams.CamerasIds.Any())
            {
                ResponseError(HttpStatusCode.Forbidden, "Access denied");
                return false;
            }

            if (GetRequestParams().ContainsKey("fromtime"))
            {
                // AdjustToUniversal converts times that carry an offset to UTC. SpecifyKind then
                // labels the result UTC, so a time without a zone is taken as UTC as written.
                var parsedTimeUtc = DateTime.Parse(
                    GetRequestParams()["fromtime"],
                    CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                var timeUtc = DateTime.SpecifyKind(parsedTimeUtc, DateTimeKind.Utc);
                inParams.FromTimeUtc = timeUtc;
            }

            if (GetRequestParams().ContainsKey("totime"))
            {
                var parsedTimeUtc = DateTime.Parse(
                    GetRequestParams()["totime"],
                    CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                var timeUtc = DateTime.SpecifyKind(parsedTimeUtc, DateTimeKind.Utc);
                inParams.ToTimeUtc = timeUtc;
            }

            if (GetRequestParams().ContainsKey("limit"))
            {
                var limit = int.Parse(GetRequestParams()["limit"]);
                inParams.Limit = limit;
            }

            if (GetRequestParams().ContainsKey("mergetolerancesec"))
            {
                var toleranceSec = int.Parse(GetRequestParams()["mergetolerancesec"]);
                inParams.MergeToleranceSec = toleranceSec;
            }

            return true;
        }
        catch (Exception ex)
        {
            // Any parse failure (GUID, date or integer) becomes a 400 with the exception message.
            ResponseError(HttpStatusCode.BadRequest, ex.Message);
        }

        return false;
    }

    private string CorrectUrl(string oldUrl)
    {
        // Every request parameter except those whose key starts with "target" (ignoring case) is
        // appended unchanged, each followed by "&". For example, camerasids=X and limit=10 give
        // base/motionfragments?camerasids=X&limit=10&, with the trailing ampersand kept.
        var correctedUrl = oldUrl + "/motionfragments?";
        foreach (var param in GetRequestParams().Where(p => !p.Key.StartsWith("target", StringComparison.OrdinalIgnoreCase)))
        {
            correctedUrl += param.Key + "=" + param.Value + "&";
        }
        return correctedUrl;
    }
}
