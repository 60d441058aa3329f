/*
 * Sets up channel processing for a Windows service host. ChannelIndexAdapter exposes the first and
 * second index arrays of a ChannelIndexData through IChannelIndexes. BrirarelServiceInstaller
 * names the installed service from the first line of a configuration file, or falls back to a name
 * passed in when that line is missing or blank. ChannelAnalyserFactory keeps one set of archive,
 * config and state collaborators and reuses them for every analyser it builds. For each analyser
 * it looks up the channel's saved state by channel Id.
 */
using GardalorServer;
using System;
using System.IO;
using System.ServiceProcess;
using System.Text;

internal sealed class ChannelIndexAdapter : ServiceInstallerBase, IChannelIndexes
{
    // Fields
    private readonly ChannelIndexData _indexData;

    // Methods
    public ChannelIndexAdapter(ChannelIndexData indexData, BrirarelServiceInstaller serviceInstaller) : base(indexData, serviceInstaller)
    {
        // The base constructor has already received indexData before this check runs, so a null
        // argument reaches the base class before this exception is thrown.
        if (indexData == null)
        {
            throw CreateNullArgumentException(Module.y<string>(1670312307u));
        }
        this._indexData = indexData;
    }

    /// <summary>
    /// Explicit interface implementation, so callers reach it only through an IChannelIndexes
    /// reference; it forwards whatever SecondIndexes holds, including null.
    /// </summary>
    int[] IChannelIndexes.GetSecondIndexes()
    {
        return this._indexData.SecondIndexes;
    }

    int[] IChannelIndexes.GetFirstIndexes()
    {
        return this._indexData.FirstIndexes;
    }

    internal static ArgumentNullException CreateNullArgumentException(string paramName)
    {
        return new ArgumentNullException(paramName);
    }
}

internal sealed class BrirarelServiceInstaller : ServiceInstaller
{
    // Fields
    private const string DefaultDisplayName = "Galsavel";

    // Methods
    public BrirarelServiceInstaller(string serviceName) : base(string.Empty)
    {
        // The file result is read first because it decides which of the two naming branches below
        // runs.
        string nameFromFile = ReadServiceNameFromFile();
        // A whitespace-only line is trimmed to an empty string and so also counts as blank: a line
        // of "   " becomes "" and falls back to the constructor's serviceName.
        if (IsBlank(nameFromFile))
        {
            // Fallback branch: the service name comes from the caller, while the display name and
            // description come from fixed module strings.
            SetServiceName(this, serviceName);
            SetDisplayName(this, Module.t<string>(3551622756u));
            SetDescription(this, Module.w<string>(3515702181u));
        }
        else
        {
            // A usable file line is applied to the service name, display name and description
            // alike.
            SetServiceName(this, nameFromFile);
            SetDisplayName(this, nameFromFile);
            SetDescription(this, nameFromFile);
        }
        // Stop permission and the Automatic start mode are set in both branches, whatever the name
        // source.
        SetCanStop(this, true);
        SetStartMode(this, ServiceStartMode.Automatic);
    }

    internal static string TrimText(string text)
    {
        return text.Trim();
    }

    internal static void DisposeResource(IDisposable resource)
    {
        resource.Dispose();
    }

    internal static void LogException(Exception exception, string message)
    {
        ServiceLog.LogError(exception, message);
    }

    internal static string ReadFirstLine(TextReader reader)
    {
        return reader.ReadLine();
    }

    internal static Encoding GetUtf8Encoding()
    {
        return Encoding.UTF8;
    }

    internal static StreamReader OpenStreamReader(string path, Encoding encoding)
    {
        return new StreamReader(path, encoding);
    }

    internal static bool IsBlank(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    internal static void SetServiceName(ServiceInstaller installer, string serviceName)
    {
        installer.UpdateServiceName(serviceName);
    }

    internal static void SetDisplayName(ServiceInstaller installer, string displayName)
    {
        installer.UpdateDisplayName(displayName);
    }

    internal static void SetDescription(ServiceInstaller installer, string description)
    {
        installer.UpdateDescription(description);
    }

    internal static void SetCanStop(ServiceInstaller installer, bool canStop)
    {
        installer.UpdateCanStop(canStop);
    }

    internal static void SetStartMode(ServiceInstaller installer, ServiceStartMode startMode)
    {
        installer.UpdateStartMode(startMode);
    }

    internal static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// Returns null when the file does not exist, when it is empty, or when any exception is thrown
    /// while checking or reading it. Otherwise it returns the first line with surrounding
    /// whitespace trimmed.
    /// </summary>
    private static string ReadServiceNameFromFile()
    {
        try
        {
            if (FileExists(ConfigPaths.ServiceNameFilePath))
            {
                // The using block disposes the reader even when returning from inside it.
                using (StreamReader reader = OpenStreamReader(ConfigPaths.ServiceNameFilePath, GetUtf8Encoding()))
                {
                    string line = ReadFirstLine(reader);
                    // ReadLine returns null at end of stream, so an empty file yields null rather
                    // than an empty string.
                    return (line != null) ? TrimText(line) : null;
                }
            }
        }
        catch (Exception exception)
        {
            // The exception is logged with an empty message and swallowed, so the constructor
            // still completes by using the fallback names.
            LogException(exception, "");
        }
        return null;
    }
}

/// <summary>
/// Stores the shared collaborators once; each CreateChannelAnalyser call combines them with a
/// channel, an event receiver and per-call options.
/// </summary>
internal class ChannelAnalyserFactory
{
    // Fields
    private readonly Gardalor.Config.IChannelsConfigReader _channelsConfigReader;
    private readonly ReservingService _serverStatesManager;
    private readonly Gardalor.Config.IMultiServerConfigReader _multiServerConfigReader;
    private readonly ArchiveWriter _archiveWriter;
    private readonly ArchiveSynchronizer _archiveSynchronizing;
    private readonly Gardalor.ConfigProviding.IReplicationArchiveProvider _replicationArchiveProvider;
    private readonly Gardalor.Analysis.IPluginAnalystToolSet _pluginAnalystToolSet;

    // Methods
    public ChannelAnalyserFactory(Gardalor.Config.IChannelsConfigReader channelsConfigReader, ReservingService serverStatesManager, Gardalor.Config.IMultiServerConfigReader multiServerConfigReader, ArchiveWriter archiveWriter, ArchiveSynchronizer archiveSynchronizing, Gardalor.ConfigProviding.IReplicationArchiveProvider replicationArchiveProvider, Gardalor.Analysis.IPluginAnalystToolSet pluginAnalystToolSet)
    {
        this._channelsConfigReader = channelsConfigReader;
        this._serverStatesManager = serverStatesManager;
        this._multiServerConfigReader = multiServerConfigReader;
        this._archiveWriter = archiveWriter;
        this._archiveSynchronizing = archiveSynchronizing;
        this._replicationArchiveProvider = replicationArchiveProvider;
        this._pluginAnalystToolSet = pluginAnalystToolSet;
    }

    public ChannelAnalyser CreateChannelAnalyser(Gardalor.Config.SecChannel secChannel, Gardalor.RealTimeFrameProviding.ServerEventReceiver serverEventReceiver, ChannelInServerType channelType, bool isReleasingFramesAfterAnalyse)
    {
        // serverEventReceiver is the only argument checked for null here.
        if ((object)serverEventReceiver == null)
        {
            throw CreateNullArgumentException(Module.y<string>(74941240u));
        }
        Gardalor.ClientServer.ChannelAnalyserState channelState = null;
        // Takes a fresh state snapshot on every call and scans it in order. The first entry whose
        // Guid matches the channel Id wins, and channelState stays null when no entry matches.
        foreach (Tuple<Guid, Gardalor.ClientServer.ChannelAnalyserState> item in GetServerStates(this._serverStatesManager).ChannelsStates)
        {
            if (item.Item1 == GetChannelId(secChannel))
            {
                channelState = item.Item2;
                break;
            }
        }
        // isReserved is true only for ChannelInServerType.Reserved; every other channel type
        // passes false.
        ChannelAnalyser analyser = CreateAnalyserFor(secChannel, channelState, this._archiveWriter, this._archiveSynchronizing, serverEventReceiver, channelType == ChannelInServerType.Reserved, this._replicationArchiveProvider, this._pluginAnalystToolSet, this._multiServerConfigReader, this._channelsConfigReader);
        // Set after construction, so this per-call flag overrides whatever value CreateAnalyser
        // left in the options.
        analyser.AnalysisOptions.IsReleasingFramesAfterAnalyse = isReleasingFramesAfterAnalyse;
        return analyser;
    }

    internal static ArgumentNullException CreateNullArgumentException(string paramName)
    {
        return new ArgumentNullException(paramName);
    }

    internal static Gardalor.ClientServer.ServerStateSaveable GetServerStates(ReservingService reservingService)
    {
        return reservingService.GetServerStates();
    }

    internal static Guid GetChannelId(Gardalor.Config.SecChannel channel)
    {
        return channel.Id;
    }

    internal static ChannelAnalyser CreateAnalyserFor(Gardalor.Config.SecChannel channel, Gardalor.ClientServer.ChannelAnalyserState state, ArchiveWriter archiveWriter, ArchiveSynchronizer archiveSynchronizer, Gardalor.RealTimeFrameProviding.ServerEventReceiver eventReceiver, bool isReserved, Gardalor.ConfigProviding.IReplicationArchiveProvider replicationArchiveProvider, Gardalor.Analysis.IPluginAnalystToolSet pluginAnalystToolSet, Gardalor.Config.IMultiServerConfigReader multiServerConfigReader, Gardalor.Config.IChannelsConfigReader channelsConfigReader)
    {
        return ChannelAnalyser.CreateAnalyser(channel, state, archiveWriter, archiveSynchronizer, eventReceiver, isReserved, replicationArchiveProvider, pluginAnalystToolSet, multiServerConfigReader, channelsConfigReader);
    }
}
