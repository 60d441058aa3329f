/*
 * Holds the shared people-counting code: CSV export of per-channel count samples, event and DTO
 * types, plugin start-up, a static logger, and per-camera CSV file naming and lookup. For CSV
 * export, PeopleCountingColumnProvider picks the header labels and sample values for each counting
 * variant, and PeopleCountingCsvFormatter writes them into a StringBuilder separated by
 * semicolons. PeopleCountingCommonPlugin.Initialize sets the shared logger first, then registers
 * the event types and the counters-updated DTO converter with the host. Until Initialize runs,
 * PeopleCountingLog.Logger is null, so PeopleCountingFileStore logs through null-conditional
 * calls. PeopleCountingFileStore builds file names from a camera id and a period suffix, lists
 * candidate files by that suffix, and parses the suffix back into a local time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Events;
using Gardalor.Events.Dto;
using Gardalor.RealTimeFrameProviding;
using Localization;
using Localization.Strings;
using PeopleCounting.Common;
using Tracking.Common.Events;

/// <summary>
/// Chooses header labels and row values per counting variant so that header and rows stay aligned:
/// IoDevice uses all four columns, VideoAnalytics uses time and the in count, and
/// AnalyticWithZoneBoundaries uses time and the out count.
/// </summary>
internal class PeopleCountingColumnProvider {
    private readonly PeopleCountingVariant _pcVariant;

    /// <summary>
    /// Positions matter: the variant switches below take columns by index, with 0 as time, 1 as
    /// entering, 2 as exiting and 3 as inside.
    /// </summary>
    private static readonly List<string> AllColumns = new List<string> {
        Strings.Plugins.ShelfFullness.Time,
        Strings.GUI.Tracker.MainWindowPC.Entering,
        Strings.GUI.Tracker.MainWindowPC.Exiting,
        Strings.GUI.Tracker.MainWindowPC.Inside
    };

    public PeopleCountingColumnProvider(PeopleCountingVariant pcVariant)
    {
        _pcVariant = pcVariant;
    }

    /// <summary>
    /// IoDevice gets the shared static list itself rather than a new list, so callers must not
    /// modify the result. Any other unlisted variant gets null, and PeopleCountingCsvFormatter
    /// iterates over the result without a null check.
    /// </summary>
    public List<string> GetHeaderColumns()
    {
        switch (_pcVariant) {
            case PeopleCountingVariant.IoDevice:
                return AllColumns;
            case PeopleCountingVariant.VideoAnalytics:
                return new List<string> {
                    AllColumns[0],
                    AllColumns[1]
                };
            case PeopleCountingVariant.AnalyticWithZoneBoundaries:
               return new List<string> {
                    AllColumns[0],
                    AllColumns[2]
                };
            default:
                return null;
        }
    }

    /// <summary>
    /// Values come in the same order as GetHeaderColumns for the same variant. The time is
    /// converted to local time and printed with the invariant culture, so the output does not
    /// depend on the machine's regional settings. For IoDevice, the fourth value is the sample's
    /// Duration.
    /// </summary>
    public List<string> GetRowValues(ChannelCountSample sample)
    {
        switch (_pcVariant) {
            case PeopleCountingVariant.IoDevice:
                return new List<string> {
                    sample.Time.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    sample.InCount.ToString(),
                    sample.OutCount.ToString(),
                    sample.Duration.ToString()
                 };
            case PeopleCountingVariant.VideoAnalytics:
                return new List<string> {
                    sample.Time.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    sample.InCount.ToString()
                };
            case PeopleCountingVariant.AnalyticWithZoneBoundaries:
                return new List<string> {
                    sample.Time.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    sample.OutCount.ToString()
                };
            default:
                return null;
        }
    }
}

/// <summary>
/// Turns count samples into semicolon-separated text for one channel. The channel name is looked up
/// once, in the constructor, and the column layout is fixed by the variant passed in.
/// </summary>
public class PeopleCountingCsvFormatter {
    private const char Separator = ';';
    private readonly string _channelName;
    private readonly PeopleCountingColumnProvider _columnProvider;
    private readonly IPluginsConfigReader _pluginsConfigReader;

    public PeopleCountingCsvFormatter(Guid channelId, PeopleCountingVariant pcVariant, IPluginsConfigReader pluginsConfigReader)
    {
        // The reader is checked before GetChannelName runs on the next lines, because that lookup
        // calls it.
        if (pluginsConfigReader == null) throw new ArgumentNullException("pluginsConfigReader");
        _pluginsConfigReader = pluginsConfigReader;
        _channelName = GetChannelName(channelId);
        _columnProvider = new PeopleCountingColumnProvider(pcVariant);
    }

    public string ChannelName()
    {
        return _channelName;
    }

    /// <summary>
    /// An unknown channel id gives an empty name, not null.
    /// </summary>
    private string GetChannelName(Guid channelId)
    {
        IChannelDescription channel = _pluginsConfigReader.FindChannel(channelId);
        if (channel == null) return "";
        return channel.Name;
    }

    /// <summary>
    /// Every column is followed by a separator, including the last one. For VideoAnalytics the line
    /// is the time label, the entering label and a trailing ';' before the newline.
    /// </summary>
    public void AppendHeader(StringBuilder builder)
    {
        foreach (String column in _columnProvider.GetHeaderColumns()) {
            builder.Append(column);
            builder.Append(Separator);
        }
        builder.Append(Environment.NewLine);
    }

    /// <summary>
    /// Writes one line per sample in list order, using the same trailing-separator layout as the
    /// header. A VideoAnalytics sample with an in count of 5 becomes "&lt;local time&gt;;5;" plus a
    /// newline. An empty list appends nothing.
    /// </summary>
    public void AppendRows(StringBuilder builder, List<ChannelCountSample> samples)
    {
        foreach (ChannelCountSample sample in samples) {
            foreach (String value in _columnProvider.GetRowValues(sample)) {
                builder.Append(value);
                builder.Append(Separator);
            }
            builder.Append(Environment.NewLine);
        }
    }
}

namespace PeopleCounting.Common {
    [Serializable]
    [DistributeEventOnArchiveServer(false, true)]
    [Guid("E9626FFD-CEAA-472A-B5F0-15CFEE2F9B4A")]
    [GardalorSerializable]
    public class PeopleCountedNotifyEvent : RawEvent {
        /// <summary>
        /// EventTime is assigned through the base RawEvent. The other four values are get-only here
        /// and are fixed at construction.
        /// </summary>
        public PeopleCountedNotifyEvent(long inCount, long outCount, Size clusterSize,
            DateTime frameTimeStamp, DateTime eventTime)
        {
            InCount = inCount;
            OutCount = outCount;
            ClusterSize = clusterSize;
            FrameTimeStamp = frameTimeStamp;
            EventTime = eventTime;
        }

        public long InCount { get; }

        public long OutCount { get; }

        public Size ClusterSize { get; }

        public DateTime FrameTimeStamp { get; }
    }

    [Serializable]
    [GardalorSerializable]
    public class PeopleCountersUpdatedEventDto : EventDtoBase {
        public PeopleCountersUpdatedEventDto()
            : base("CountersUpdatedEvent")
        {
        }

        public long InCount { get; set; }
        public long OutCount { get; set; }
    }
}

/// <summary>
/// Registered by PeopleCountingCommonPlugin.Initialize for CountersUpdatedEvent. It copies only the
/// in and out counts into the DTO.
/// </summary>
internal class CountersUpdatedEventToDtoConverter : IEventToDtoConverter
{
    public EventDtoBase Convert(RawEvent rawEvent)
    {
        CountersUpdatedEvent evnt = rawEvent as CountersUpdatedEvent;
        // The 'as' cast yields null both for a null input and for any other event type, so both
        // cases end in UnsupportedEventException.
        if (evnt == null) throw new UnsupportedEventException();
        PeopleCountersUpdatedEventDto ret = new PeopleCountersUpdatedEventDto {
            InCount = evnt.InCount,
            OutCount = evnt.OutCount
        };
        return ret;
    }
}

namespace PeopleCounting.Common {
    [Serializable]
    [Guid("3464A5CD-42B7-4992-B214-5B9121F8CDF6")]
    [GardalorSerializable]
    public class PeopleCountingClusterSizeEvent : RawEvent {
        /// <summary>
        /// Keeps the width and height as two doubles instead of a Size. The ClusterSize property
        /// builds a new Size from them on each read.
        /// </summary>
        private readonly double _height;
        private readonly double _width;

        public PeopleCountingClusterSizeEvent(Size clusterSize)
        {
            _width = clusterSize.Width;
            _height = clusterSize.Height;
        }

        public Size ClusterSize => new Size(_width, _height);
    }

    [Serializable]
    [GardalorSerializable]
    [EventLocalizedName("Plugins.PeopleCounting.ZoneAlertEventName")]
    [Guid("2D2D7761-8001-40D5-924E-9868F57D8AE7")]
    [EventSaveable(EventSaveMode.InSituation, "PcZoneExceeded", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [EventSource("3FD6A594-8795-44F9-B1E1-8D53112E518C")]
    [EventTreePath("EventTree.Analysers")]
    public sealed class PeopleCountingZoneAlertEvent : RawEvent {
        [EventFieldLocalizedName("Plugins.CrowdCounter.ZoneNameParamName")]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        [EventFieldIsUsedInHttpApi]
        public string ZoneName;

        public PeopleCountingZoneAlertEvent(string zoneName)
        {
            ZoneName = zoneName;
        }

        /// <summary>
        /// Formats the localized zone alert message with ZoneName as its only argument. A null
        /// ZoneName is passed to string.Format unchanged.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1642:ConstructorSummaryDocumentationMustBeginWithStandardText", Justification = "Reviewed. Suppression is OK here.")]
        /// <summary>
        /// Текст для отображения на событии в видеоплеере
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            string text =
                string.Format(Strings.Plugins.PeopleCounting.ZoneAlertMessage,
                    ZoneName);

            return
                new EventTextDescription(text);
        }
    }

    [Serializable]
    [EventTreePath("EventTree.Analysers")]
    [EventSaveable(EventSaveMode.InSituation, "PcZoneExcessPassed", EventGenerationFrequency.Rarely)]
    [EventIsUsedInHttpApi]
    [GardalorSerializable]
    [Guid("64BE3942-0611-401E-8BAC-177C3504969E")]
    [EventLocalizedName("Plugins.PeopleCounting.ZoneAlertPassedEventName")]
    [EventSource("3FD6A594-8795-44F9-B1E1-8D53112E518C")]
    public sealed class PeopleCountingZoneAlertPassedEvent : RawEvent {
        [EventFieldLocalizedName("Plugins.CrowdCounter.ZoneNameParamName")]
        [EventFieldSaveableOrScenariesUsable(0, false, true)]
        [EventFieldIsUsedInHttpApi]
        public string ZoneName;

        public PeopleCountingZoneAlertPassedEvent(string zoneName)
        {
            ZoneName = zoneName;
        }

        /// <summary>
        /// Same as the zone alert description, but it uses the message for the alert having passed.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules",
            "SA1642:ConstructorSummaryDocumentationMustBeginWithStandardText",
            Justification = "Reviewed. Suppression is OK here.")]
        /// <summary>
        /// Текст для отображения на событии в видеоплеере
        /// </summary>
        public override EventTextDescription GetDescription(IToStringConverter converter)
        {
            string text =
                string.Format(Strings.Plugins.PeopleCounting.ZoneAlertPassedMessage,
                    ZoneName);

            return
                new EventTextDescription(text);
        }
    }
}

[Guid("BD4BA924-5CDA-4214-AEE2-DE73C303A69C")]
public class PeopleCountingCommonPlugin : IPlugin {
    public Guid Id => new Guid("BD4BA924-5CDA-4214-AEE2-DE73C303A69C");

    public string Name => "PeopleCounting.Common";

    public string Vendor => "Example Vendor Ltd.";

    /// <summary>
    /// The logger is set before anything else, so code that runs after Initialize can log through
    /// PeopleCountingLog.Logger.
    /// </summary>
    public void Initialize(IPluginHost host)
    {
        PeopleCountingLog.InitializeLogger(host);

        host.RegisterExternalEvent(typeof(PcSelectionResultEvent));
        host.RegisterExternalEvent(typeof(PeopleCountingEvent));
        host.RegisterExternalEvent(typeof(CountersUpdatedEvent));
        host.RegisterExternalEvent(typeof(PeopleCountingCriticalFpsEvent));
        host.RegisterExternalEvent(typeof(PeopleCountingZoneAlertEvent));
        host.RegisterExternalEvent(typeof(PeopleCountingZoneAlertPassedEvent));
        host.RegisterExternalEvent(typeof(ZoneCountUpdatedEvent));

        // Only CountersUpdatedEvent gets a DTO converter. The other registered event types have no
        // converter registered here.
        CountersUpdatedEventToDtoConverter countersUpdatedConverter = new CountersUpdatedEventToDtoConverter();
        host.RegisterEventToDtoConverter(typeof(CountersUpdatedEvent), countersUpdatedConverter);
    }
}

namespace PeopleCounting.Common {
    [Serializable]
    [Guid("84B48717-936F-4EC3-9CE0-04BCBDB255BC")]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    public class PeopleCountingCriticalFpsEvent : RawEvent {
        public PeopleCountingCriticalFpsEvent(bool isFpsCritical, double fps)
        {
            Fps = fps;
            IsFpsCritical = isFpsCritical;
        }

        public bool IsFpsCritical { get; }

        public double Fps { get; }
    }
}

/// <summary>
/// A single process-wide logger slot with a private setter. It stays null until InitializeLogger
/// runs, so callers use null-conditional calls.
/// </summary>
public static class PeopleCountingLog {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static IMcLogger _logger;

    public static IMcLogger Logger
    {
        get { return _logger; }
        private set { _logger = value; }
    }

    public static void InitializeLogger(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("PeopleCounting");
    }
}

public partial class PeopleCountingFileStore {
    /// <summary>
    /// Decides the file name suffix, the file list pattern and how much of the time ParseFileTime
    /// reads back.
    /// </summary>
    private readonly PeopleCountingReportPeriodDuration _unloadPeriod;
    private readonly string _cameraId;
    private readonly string _pathToSavedPcData;
    private const string FilePrefix = "Counters";
    private const char NameSeparator = '_';
    private const string FileExtension = ".csv";

    public PeopleCountingFileStore(PeopleCountingReportPeriodDuration unloadPeriod, string cameraId,
        string pathToSavedPcData)
    {
        _unloadPeriod = unloadPeriod;
        _cameraId = cameraId;
        _pathToSavedPcData = pathToSavedPcData;
        // Creates the storage directory up front, so the later directory scans find it in place.
        if (!Directory.Exists(pathToSavedPcData)) Directory.CreateDirectory(pathToSavedPcData);
    }

    /// <summary>
    /// Gives fixed lengths: Month is always 30 days and Week is 7 days, not calendar months or
    /// weeks. An enum value outside the five cases throws.
    /// </summary>
    public static TimeSpan GetTimePeriod(PeopleCountingReportPeriodDuration savePcDataDuration)
    {
        switch (savePcDataDuration) {
            case PeopleCountingReportPeriodDuration.Minute:
                return TimeSpan.FromMinutes(1);
            case PeopleCountingReportPeriodDuration.Hour:
                return TimeSpan.FromHours(1);
            case PeopleCountingReportPeriodDuration.Day:
                return TimeSpan.FromDays(1);
            case PeopleCountingReportPeriodDuration.Week:
                return TimeSpan.FromDays(7);
            case PeopleCountingReportPeriodDuration.Month:
                return TimeSpan.FromDays(30);
            default:
                throw new NotImplementedException("Unrecognized PeriodDuration");
        }
    }

    /// <summary>
    /// Formats the local time. At 14:07 on 5 March 2024, Minute gives "05032024#14-07", Hour gives
    /// "05032024#14", and Day, Week and Month give "05032024". '#' and '-' are copied literally.
    /// Week and Month use the exact date passed in, not the start of the week or month.
    /// </summary>
    public string GetPeriodSuffix(DateTime time)
    {
        switch (_unloadPeriod) {
            case PeopleCountingReportPeriodDuration.Minute:
                return string.Format("{0:ddMMyyyy#HH-mm}", time.ToLocalTime());
            case PeopleCountingReportPeriodDuration.Hour:
                return string.Format("{0:ddMMyyyy#HH}", time.ToLocalTime());
            case PeopleCountingReportPeriodDuration.Day:
                return string.Format("{0:ddMMyyyy}", time.ToLocalTime());
            case PeopleCountingReportPeriodDuration.Week:
                return string.Format("{0:ddMMyyyy}", time.ToLocalTime());
            case PeopleCountingReportPeriodDuration.Month:
                return string.Format("{0:ddMMyyyy}", time.ToLocalTime());
            default:
                throw new NotImplementedException("Unrecognized PeriodDuration");
        }
    }

    /// <summary>
    /// Compares calendar fields directly without converting time kinds, so both times should have
    /// the same kind. A change in any field at or above the period's unit counts as a new period.
    /// At 10:59 and 11:00 on the same day, Minute and Hour both return true. Week also returns true
    /// when the year differs, even if both days share one ISO week, as 31 Dec 2024 and 1 Jan 2025
    /// do.
    /// </summary>
    public static bool IsTimeExceeded(DateTime currentTime, DateTime lastTime,
        PeopleCountingReportPeriodDuration unloadPeriod)
    {
        switch (unloadPeriod) {
            case PeopleCountingReportPeriodDuration.Minute:
                return !(currentTime.Minute == lastTime.Minute && currentTime.Hour == lastTime.Hour &&
                         currentTime.Day == lastTime.Day && currentTime.Month == lastTime.Month) ||
                       !(currentTime.Year == lastTime.Year);
            case PeopleCountingReportPeriodDuration.Hour:
                return
                    !(currentTime.Hour == lastTime.Hour && currentTime.Day == lastTime.Day &&
                      currentTime.Month == lastTime.Month) ||
                    !(currentTime.Year == lastTime.Year);
            case PeopleCountingReportPeriodDuration.Day:
                return !(currentTime.Day == lastTime.Day && currentTime.Month == lastTime.Month) ||
                       !(currentTime.Year == lastTime.Year);
            case PeopleCountingReportPeriodDuration.Week:
                return GetWeekNumber(currentTime) != GetWeekNumber(lastTime) ||
                       !(currentTime.Year == lastTime.Year);
            case PeopleCountingReportPeriodDuration.Month:
                return currentTime.Month != lastTime.Month || !(currentTime.Year == lastTime.Year);
            default:
                throw new NotImplementedException("Unrecognized PeriodDuration");
        }
    }

    /// <summary>
    /// Computes the ISO 8601 week number. Sunday is mapped to 7, the date is moved to the Thursday
    /// of its Monday-based week, and that Thursday is numbered with FirstFourDayWeek and Monday.
    /// For Sunday 10 March 2024 (day 0, so 7), the shift is -3 days to Thursday 7 March, which is
    /// week 10. This relies on the current culture's calendar.
    /// </summary>
    public static int GetWeekNumber(DateTime time)
    {
        int day = (int) CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(time);
        return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(
            time.AddDays(4 - (day == 0 ? 7 : day)),
            CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    /// <summary>
    /// Returns the first existing file that matches the period pattern and IsFileForTime, or else a
    /// new path built from the given time. It does not create the file.
    /// </summary>
    public string GetFilePathForTime(DateTime time)
    {
        List<string> saveFiles = GetFilesForPeriod(_pathToSavedPcData);
        foreach (string st in saveFiles) {
            if (IsFileForTime(st, time)) {
                PeopleCountingLog.Logger
                    ?.LogInfo("lastTimeSavedFile:" + time + " Found an existing file named " + st);
                // GetFiles returns entries that already include the directory. When that directory
                // is absolute, Path.Combine returns the rooted entry unchanged.
                return Path.Combine(_pathToSavedPcData, st);
            }
        }

        return BuildNewFilePath(time);
    }

    /// <summary>
    /// Builds "Counters_&lt;cameraId&gt;_&lt;suffix&gt;.csv". With camera "cam_1" and an Hour
    /// period, the name is "Counters_cam_1_05032024#14.csv". Nothing is checked on disk.
    /// </summary>
    public string BuildNewFilePath(DateTime time)
    {
        string timeLine = GetPeriodSuffix(time);
        string fileName = FilePrefix + '_' + _cameraId + '_' + timeLine +
                          FileExtension;
        string savePath = Path.Combine(_pathToSavedPcData, fileName);
        PeopleCountingLog.Logger
            ?.LogInfo("periodStartTime:" + time + " Create a new file:" + savePath);
        return savePath;
    }

    /// <summary>
    /// Reverses BuildNewFilePath and returns null for names with a different prefix or camera, or
    /// with a malformed extension. The camera id may contain '_' because all middle parts are
    /// joined back together.
    /// </summary>
    public DateTime? ParseFileTime(string filePath)
    {
        string fileName = Path.GetFileName(filePath);
        if (string.IsNullOrEmpty(fileName)) return null;
        string[] parts = fileName.Split(NameSeparator);
        if (parts.Length < 3) return null;
        if (parts[0] != FilePrefix) return null;
        if (GetCameraIdFromParts(parts) != _cameraId) return null;
        string[] extensionParts = parts[parts.Length - 1].Split('.');
        if (extensionParts.Length != 2) return null;
        string datePart = extensionParts[0];
        // Digits are read by position. A non-digit gives -1 from GetNumericValue, and a field out
        // of range makes the DateTime constructor below throw rather than return null.
        if (datePart.Length < 8) return null;
        int hour = 0;
        int minute = 0;
        int day = 10 * (int) char.GetNumericValue(datePart[0]) +
                  (int) char.GetNumericValue(datePart[1]);
        int month = 10 * (int) char.GetNumericValue(datePart[2]) +
                    (int) char.GetNumericValue(datePart[3]);
        int year = 1000 * (int) char.GetNumericValue(datePart[4]) +
                   100 * (int) char.GetNumericValue(datePart[5]) +
                   10 * (int) char.GetNumericValue(datePart[6]) +
                   (int) char.GetNumericValue(datePart[7]);

        // For "05032024#14-07" this yields day 5, month 3, year 2024, hour 14 and minute 7. Index
        // 8 holds '#' and index 11 holds '-'. Day, Week and Month are not checked beyond the first
        // eight characters, and they leave the hour and minute at 0.
        switch (_unloadPeriod) {
            case PeopleCountingReportPeriodDuration.Minute:
                if (datePart.Length != 14) return null;
                hour = 10 * (int) char.GetNumericValue(datePart[9]) +
                       (int) char.GetNumericValue(datePart[10]);
                minute = 10 * (int) char.GetNumericValue(datePart[12]) +
                         (int) char.GetNumericValue(datePart[13]);
                break;
            case PeopleCountingReportPeriodDuration.Hour:
                if (datePart.Length != 11) return null;
                hour = 10 * (int) char.GetNumericValue(datePart[9]) +
                       (int) char.GetNumericValue(datePart[10]);
                break;
        }

        // Local kind matches GetPeriodSuffix, which formats local time.
        return new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Local);
    }

    /// <summary>
    /// Joins every part between the prefix and the date part with '_'. The parts
    /// ["Counters","cam","1","05032024.csv"] give "cam_1".
    /// </summary>
    private string GetCameraIdFromParts(string[] parts)
    {
        if (parts.Length < 3) return "";
        string nameOfcamera = "";
        for (int index = 1; index < parts.Length - 1; index++) {
            nameOfcamera += parts[index];
            if (index != parts.Length - 2) nameOfcamera += NameSeparator;
        }

        return nameOfcamera;
    }

    /// <summary>
    /// A missing directory gives an empty list. The regexes are unanchored and run against full
    /// paths, so they check only the period-shaped ending. They do not check the prefix or camera
    /// id. Day, Week and Month share one pattern, so their files cannot be told apart here.
    /// </summary>
    public List<string> GetFilesForPeriod(string directory)
    {
        List<string> files = new List<string>();
        if (!Directory.Exists(directory)) return files;
        files = Directory.GetFiles(directory, string.Format("*{0}", FileExtension)).ToList();
        Regex pattern;
        switch (_unloadPeriod) {
            case PeopleCountingReportPeriodDuration.Minute:
                // An Hour name such as "05032024#14.csv" does not match the Day pattern, because
                // only two digits come before ".csv". This keeps periods with a time part separate
                // from date-only ones.
                pattern = new Regex(@"\d{8}#\d\d-\d\d\.csv");
                break;
            case PeopleCountingReportPeriodDuration.Hour:
                pattern = new Regex(@"\d{8}#\d\d\.csv");
                break;
            case PeopleCountingReportPeriodDuration.Day:
                pattern = new Regex(@"\d{8}\.csv");
                break;
            case PeopleCountingReportPeriodDuration.Week:
                pattern = new Regex(@"\d{8}\.csv");
                break;
            case PeopleCountingReportPeriodDuration.Month:
                pattern = new Regex(@"\d{8}\.csv");
                break;
            default:
                throw new NotImplementedException("Unrecognized PeriodDuration");
        }

        List<string> matchingFiles = new List<string>();
        foreach (string file in files) {
            if (pattern.IsMatch(file)) matchingFiles.Add(file);
        }

        return matchingFiles;
    }
}

namespace PeopleCounting.Common {
    [Serializable]
    [GardalorSerializable]
    public class SetZoneCountCommand {
        private Guid _zoneId;
        private long _count;

        public SetZoneCountCommand(Guid zoneId, long count)
        {
            _zoneId = zoneId;
            _count = count;
        }

        public Guid ZoneId => _zoneId;

        public long Count => _count;
    }

    [Serializable]
    [Guid("36A63B8E-3E9D-403B-88BF-49270B6328EF")]
    [GardalorSerializable]
    public class ZoneCountUpdatedEvent : RawEvent {
        /// <summary>
        /// Keeps the list reference given to the constructor. ZoneData returns that same list, so
        /// changes made through either reference are seen by both.
        /// </summary>
        private List<Tuple<PeopleCountingZone, long>> _zoneData;

        public ZoneCountUpdatedEvent(List<Tuple<PeopleCountingZone, long>> zoneData)
        {
            _zoneData = zoneData;
        }

        public List<Tuple<PeopleCountingZone, long>> ZoneData => _zoneData;
    }
}
