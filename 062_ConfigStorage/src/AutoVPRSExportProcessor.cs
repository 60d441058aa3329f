/*
 * Serves an authenticated "autovprs_export" request by streaming one channel's plate-recognition
 * archive events as a JSON array over a chunked UTF-8 response. The processor checks the
 * channelid, starttime and finishtime query parameters, the server state, the channel's existence
 * and the user's access. If the channel is bound to another server, it redirects the request
 * there. PlateEventPlayer pages through the archive with a time cursor plus a skip count, builds
 * each AutoVPRSExportResult by reflection over the event's field descriptions, and hands it to a
 * callback that formats and writes it. The opening bracket is written before Play, and the finish
 * callback writes the closing one; a demo mode writes a fixed sample record every second instead.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.ClientServer;
using PlateRecognition.Export;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class PlateEventPlayer
{
    private readonly IArchiveEventsReader _reader;
    private readonly Guid _channelId;
    private readonly DateTime _startTimeUtc;
    private readonly DateTime _finishTimeUtc;
    private readonly int _pageSize;
    private readonly Action<AutoVPRSExportResult> _onResult;
    private readonly Func<bool> _isPaused;
    private readonly Func<bool> _isStopped;
    private readonly Action _onFinished;
    public PlateEventPlayer(IArchiveEventsReader reader, Guid channelId, DateTime startTimeUtc, DateTime finishTimeUtc, int pageSize, Action<AutoVPRSExportResult> onResult, Func<bool> isPaused, Func<bool> isStopped, Action onFinished = null)
    {
        _reader = reader;
        _channelId = channelId;
        _startTimeUtc = startTimeUtc;
        _finishTimeUtc = finishTimeUtc;
        _pageSize = pageSize;
        _onResult = onResult;
        _isPaused = isPaused;
        _isStopped = isStopped;
        _onFinished = onFinished;
    }
    /// <summary>
    /// Reads the time range page by page. After each page, currentTime holds the last delivered
    /// event's time, and skip counts how many events at the end of that page share that time. The
    /// next query starts at that time and skips those events. Example: page times 10, 11, 11 give
    /// skip 1 (the first event equals lastTime, which starts as page[0]'s time), then 1 (time
    /// changes), then 2, so the next query is from 11 with skip 2.
    /// </summary>
    public void Play()
    {
        try
        {
            DateTime currentTime = _startTimeUtc;
            int skip = 0;
            do
            {
                List<AutoVPRSExportResult> page = LoadEvents(_reader, _channelId, currentTime, _finishTimeUtc, skip, _pageSize);
                // An empty or null page means nothing is left in the range, so the loop ends and
                // the finally block still runs.
                if (page == null || page.Count <= 0)
                {
                    break;
                }
                DateTime lastTime = page[0].TimeUtc;
                // Skip is counted again for each page, because the next query starts from this
                // page's last timestamp rather than from the previous cursor.
                skip = 0;
                foreach (AutoVPRSExportResult result in page)
                {
                    if (result.TimeUtc == lastTime)
                    {
                        skip++;
                    }
                    else
                    {
                        skip = 1;
                    }
                    currentTime = result.TimeUtc;
                    lastTime = result.TimeUtc;
                    // An event after the finish time ends this page without being delivered, and
                    // the do-while condition then ends the outer loop as well.
                    if (currentTime > _finishTimeUtc)
                    {
                        break;
                    }
                    _onResult(result);
                    // While paused, the loop polls once a second; a stop raised during the pause
                    // falls through to the return below.
                    while (_isPaused() && !_isStopped())
                    {
                        Thread.Sleep(1000);
                    }
                    if (_isStopped())
                    {
                        return;
                    }
                }
            } while (!(currentTime > _finishTimeUtc));
            return;
        }
        catch (ThreadAbortException)
        {
            return;
        }
        catch (ThreadInterruptedException)
        {
            return;
        }
        catch (Exception ex)
        {
            // Other exceptions are logged and end playback; thread abort and interrupt end it
            // silently.
            LoggerFactory.LogException(ex, "fdkfkfdkfgkdvdf");
            return;
        }
        finally
        {
            // Runs on every exit: normal end, stop, or any caught exception. This is where the
            // caller's closing output gets written.
            Action onFinished = _onFinished;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
    /// <summary>
    /// Fetches at most count plate events for one channel between fromUtc and toUtc, after skipping
    /// skip events. Each raw event is mapped to a result by reading its fields through the event
    /// description's FieldInfo objects.
    /// </summary>
    private static List<AutoVPRSExportResult> LoadEvents(IArchiveEventsReader reader, Guid channelId, DateTime fromUtc, DateTime toUtc, int skip, int count)
    {
        List<AutoVPRSExportResult> results = new List<AutoVPRSExportResult>();
        List<Guid> channelIds = new List<Guid>() { channelId };
        IArchiveEvent[] events = reader.FindSpecialEvents(new SpecialEventsSearchParams(channelIds.ToSelectedItemsStrict(), PlateRecognizedEventId, SelectedItems<EventCategories>.CreateAll(), new DateTime?(fromUtc), new DateTime?(toUtc), true, skip, count, (string)null, (RawQueryOptions)null, true, (SelectedItemsStrict<Guid>)null)).Events;
        if (events != null && events.Length != 0)
        {
            // The indexer throws if the plate event id is not registered; ProcessRequest checks
            // ContainsKey before it starts the player.
            EventDescription description = EventDescriptionList.GetInstance().EventDescriptions[PlateRecognizedEventId];
            // Each field is found by a case-insensitive substring of its name, and First takes the
            // earliest match in enumeration order. A longer name containing the text also matches;
            // for example, "plateText" is contained in "plateTextFormat". First throws if no field
            // matches.
            EventFieldDescription plateTextField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("plateText", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription plateTextFormatField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("plateTextFormat", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription lastNameField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("lastName", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription firstNameField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("firstName", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription patronymicField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("patronymic", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription reliabilityField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("reliability", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription speedField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("speed", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription groupsField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("groups", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription carBrandField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("carbrand", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription carColorField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("carcolor", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            EventFieldDescription directionField = description.FieldsDescription.First(x => (x.Value.Name.IndexOf("direction", StringComparison.OrdinalIgnoreCase) != -1)).Value;
            // The enum used to name direction values comes from the attribute on the direction
            // field; First throws if that attribute is absent.
            Type directionEnumType = directionField.FieldInfo.GetCustomAttributes(true).OfType<EventEnumDescriptionForIntFieldAttribute>().First().EnumType;
            foreach (IArchiveEvent archiveEvent in events)
            {
                // The unboxing cast needs the field to hold a boxed int; any other type throws
                // InvalidCastException.
                int directionValue = (int)(directionField.FieldInfo.GetValue(archiveEvent.RawEvent));
                string directionName = string.Empty;
                // Maps the stored number to an enum member name. With no match, the name stays
                // empty; if several members share the value, the last one found wins.
                foreach (object value in Enum.GetValues(directionEnumType))
                {
                    if ((int)(value) == directionValue)
                    {
                        directionName = value.ToString();
                    }
                }
                // Text fields are stored as char arrays. If a value is not a char[], "as" gives
                // null, and new string on a null array yields an empty string. Reliability and
                // Speed must be boxed doubles, or the casts throw.
                results.Add(new AutoVPRSExportResult()
                {
                    TimeUtc = archiveEvent.RawEvent.EventTime,
                    PlateText = new string(plateTextField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    PlateTextFormat = new string(plateTextFormatField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    FirstName = new string(firstNameField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    LastName = new string(lastNameField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    Patronymic = new string(patronymicField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    Reliability = (double)(reliabilityField.FieldInfo.GetValue(archiveEvent.RawEvent)),
                    Speed = (double)(speedField.FieldInfo.GetValue(archiveEvent.RawEvent)),
                    Groups = new string(groupsField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    CarBrand = new string(carBrandField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    CarColor = new string(carColorField.FieldInfo.GetValue(archiveEvent.RawEvent) as char[]),
                    Direction = directionName
                });
            }
        }
        return results;
    }
    /// <summary>
    /// Event type id used both for the archive query and for looking up the field descriptions.
    /// </summary>
    public static readonly Guid PlateRecognizedEventId = new Guid("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A");
}

/// <summary>
/// Registers this processor for the "autovprs_export" request name and requires an authenticated
/// user.
/// </summary>
[RawRequestProcessorRegInfo(RequestName = "autovprs_export", RequestProcessorType = typeof(AutoVprsExportProcessor), NeedAuth = true)]
class AutoVprsExportProcessor : RawRequestProcessorBase
{
    private readonly IArchiveEventsReaderFactory _archiveProvider;
    private readonly ServerStatesManager _serverStateSource;
    private readonly ISingleServerConfigProvider _configProvider;

    /// <summary>
    /// Tells the result callback whether to write a separating comma. It is reset before each
    /// export and cleared after the first written entry.
    /// </summary>
    private volatile bool _isFirstResult = true;

    public AutoVprsExportProcessor(ISingleServerConfigProvider configProvider, IArchiveEventsReaderFactory archiveProvider, ServerStatesManager serverStateSource)
    {
        _archiveProvider = archiveProvider;
        _serverStateSource = serverStateSource;
        _configProvider = configProvider;
    }

    /// <summary>
    /// The response is chunked because its length is unknown while events stream, and the CORS
    /// header lets pages from any origin read it.
    /// </summary>
    protected override void SetupResponse()
    {
        base.GetResponse().SetSendChunked(true);
        base.GetResponse().AddHeader("Access-Control-Allow-Origin", "*");
        base.SetupDefaultHeaders();
    }

    public override void ProcessRequest()
    {
        try
        {
            Tracker.TrackEvent("AutoVprsExport", new string[] { });
            // The request body is not used, so the input stream is closed before the query
            // parameters are read.
            base.GetRequest().GetInputStream().Close();
            Guid channelId;
            // channelid must be present and parse as a Guid; otherwise the request ends with an
            // error.
            if (!base.GetQueryParameters().ContainsKey("channelid") || !Guid.TryParse(base.GetQueryParameters()["channelid"], out channelId))
            {
                base.SendError("channelid option required");
                return;
            }
            if (!base.GetQueryParameters().ContainsKey("starttime"))
            {
                base.SendError("Not set StartTime field");
                return;
            }
            var startTimeText = base.GetQueryParameters()["starttime"];
            if (string.IsNullOrWhiteSpace(startTimeText))
            {
                base.SendError("Not set StartTime field (2)");
                return;
            }
            DateTime startTime;
            try
            {
                // The culture-sensitive TryParse is tried first. If it fails, the fixed
                // dash-separated pattern with milliseconds is used, read as local time; ParseExact
                // throws on a mismatch, and the catch turns that into an error.
                if (!DateTime.TryParse(startTimeText, out startTime))
                {
                    startTime = DateTime.ParseExact(startTimeText, "yyyy-MM-dd-HH-mm-ss-fff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                }
                // Converts to UTC, treating an unspecified kind as local, because the archive
                // query and the player compare UTC times.
                startTime = startTime.ToUniversalTime();
            }
            catch (Exception)
            {
                base.SendError("The StartTime field is defined correctly.");
                return;
            }
            if (!base.GetQueryParameters().ContainsKey("finishtime"))
            {
                base.SendError("No Default Pole Finishtime");
                return;
            }
            var finishTimeText = base.GetQueryParameters()["finishtime"];
            if (string.IsNullOrWhiteSpace(finishTimeText))
            {
                base.SendError("No Default Pole Finishtime (2)");
                return;
            }
            DateTime finishTime;
            try
            {
                if (!DateTime.TryParse(finishTimeText, out finishTime))
                {
                    finishTime = DateTime.ParseExact(finishTimeText, "yyyy-MM-dd-HH-mm-ss-fff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                }
                finishTime = finishTime.ToUniversalTime();
            }
            catch (Exception)
            {
                base.SendError("Necorrect default Pole Finishtime");
                return;
            }
            // Exports are only served while the server reports the Active state.
            if (_serverStateSource.GetServerState() != ServerStates.Active)
            {
                base.SendError("Server state is not active");
                return;
            }
            var config = _configProvider.ConfigStore.GetConfig();
            // A missing channel yields an error sent with status 200, not a 404.
            var bindings = config.ChannelsBindings.ContainsKey(channelId) ? config.TryGetBindings(channelId) : null;
            if (bindings == null)
            {
                base.SendError(HttpStatusCode.OK, "Channel with specified ID does not exist");
                return;
            }
            if (IsPlateEventsArchiveForbiddenForUser(User, bindings))
            {
                base.SendError(HttpStatusCode.OK, "User has no access to specified channel plate recognition archive events");
                return;
            }
            // mode=demo, compared case-insensitively, switches to the sample stream below.
            var isDemo = GetQueryParameters().ContainsKey("mode") && string.Compare(GetQueryParameters()["mode"], "demo", StringComparison.InvariantCultureIgnoreCase) == 0;
            base.GetResponse().SetContentEncoding(Encoding.UTF8);

            if (IsOnOtherServer(bindings.ServerId))
            {
                // Keeps the path and query by appending this request's raw URL to the configured
                // URL of the server that owns the channel.
                string requestUrl = config.GetServerUrl(bindings.ServerId) + base.GetRequest().GetRawUrl();
                base.GetResponse().Redirect(requestUrl);
                return;
            }

            // AutoFlush pushes every written line to the chunked response at once, so clients see
            // events as they are read.
            StreamWriter file = new StreamWriter(base.GetResponse().GetOutputStream(), Encoding.UTF8) { AutoFlush = true };
            // The demo loop never ends by itself. It stops only through an exception, such as a
            // thread interrupt, abort or write failure, which the catches below absorb.
            if (isDemo)
            {
                var first = true;
                while (true)
                {
                    var text = FormatResult(
                        new AutoVPRSExportResult()
                        {
                            FirstName = "Vasya",
                            LastName = "Pupkin",
                            PlateText = "A999As159",
                            Direction = "In"
                        }, first);
                    file.WriteLine(text);
                    first = false;
                    Thread.Sleep(1000);
                }
            }
            else
            {
                // Without a registered plate event description there are no fields to read, so the
                // request ends with an error before any output.
                if (!EventDescriptionList.GetInstance().EventDescriptions.ContainsKey(PlateEventPlayer.PlateRecognizedEventId))
                {
                    LoggerInstance.LogInfo("No auto room recognition event found.It is possible to the server not set by the autonomer recognition module.");
                    base.SendError("Numberplate event not found");
                    return;
                }
                _isFirstResult = true;
                file.WriteLine("[");
                // Page size is 200, and the pause and stop callbacks always return false, so
                // playback runs to the end of the range. The finish callback closes the array,
                // even after an exception inside Play.
                var player = new PlateEventPlayer(_archiveProvider.CreateArchiveEventsReader(), channelId, startTime, finishTime, 200, (result) =>
                {
                    var text = FormatResult(result, _isFirstResult);
                    file.WriteLine(text);
                    _isFirstResult = false;
                }, () => { return false; }, () => { return false; }, () => { file.WriteLine("]"); });
                // Play runs synchronously on the request thread, so the response stays open until
                // all events are written.
                player.Play();
            }
        }
        catch (ThreadInterruptedException)
        {

        }
        catch (ThreadAbortException)
        {

        }
        catch (WebException ex)
        {
            LoggerInstance.LogError(ex.Message);
        }
        catch (IOException ioex)
        {
            LoggerInstance.LogError(ioex.Message);
        }
    }

    private static readonly Guid PlateModuleId = new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");
    private static readonly Guid AlternativePlateModuleId = new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31");
    /// <summary>
    /// Access is denied when the user's group forbids both plate module ids; otherwise the channel
    /// bindings' archive rule for that group decides.
    /// </summary>
    private static bool IsPlateEventsArchiveForbiddenForUser(User user, ChannelBindings requiredChannelBindings)
    {
        var forbiddenModules = user.Group.ForbiddenAnaliticModules;
        if (forbiddenModules.Contains(PlateModuleId) && forbiddenModules.Contains(AlternativePlateModuleId)) return true;
        return requiredChannelBindings.IsArchiveForbidden(user.Group);
    }
    /// <summary>
    /// This builds one JSON object by concatenation. The string values are escaped for JSON.
    /// Every entry except the first gets a separating comma first.
    /// </summary>
    private static string FormatResult(AutoVPRSExportResult result, bool isFirst)
    {
        // Entries after the first start with a comma and a blank line, so the lines written
        // between "[" and "]" form a valid array.
        string text = isFirst ? string.Empty : ",\r\n\r\n";
        // The timestamp goes in unescaped, formatted with the shared timestamp format.
        // Reliability, Speed, PlateTextFormat, CarBrand and CarColor are read but not written.
        text += "{\r\n" +
            "\t\"TimeUtc\" : \"" + result.TimeUtc.ToString(DateFormats.TIMESTAMP_FORMAT) + "\",\r\n" +
            "\t\"Numberplate\" : \"" + EscapeJson(result.PlateText) + "\",\r\n" +
            "\t\"LastName\" : \"" + EscapeJson(result.LastName) + "\",\r\n" +
            "\t\"FirstName\" : \"" + EscapeJson(result.FirstName) + "\",\r\n" +
            "\t\"PatronymicName\" : \"" + EscapeJson(result.Patronymic) + "\",\r\n" +
            "\t\"Group\" : \"" + EscapeJson(result.Groups) + "\",\r\n" +
            "\t\"Direction\" : \"" + EscapeJson(result.Direction) + "\"\r\n" +
        "}";
        return text;
    }

    private static string EscapeJson(string value)
    {
        // The format writes its own quotes around the value, so those JsonConvert adds are cut off.
        var quoted = Newtonsoft.Json.JsonConvert.ToString(value ?? string.Empty);
        // JsonConvert.ToString returns the value wrapped in double quotes, and Substring removes
        // those two characters. For example, a"b becomes "a\"b", which is written as a\"b. A null
        // value becomes an empty string.
        return quoted.Substring(1, quoted.Length - 2);
    }

    private bool IsOnOtherServer(Guid serverId)
    {
        // The channel counts as remote when this server's configured id differs from the server id
        // in the channel bindings.
        return _configProvider.SingleServerConfigReader.TryGetServerId() != serverId;
    }
}
