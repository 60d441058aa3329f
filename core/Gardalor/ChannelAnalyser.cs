using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The analysis of one channel: one video analyst of each plug-in class the channel's config
/// attaches, created when the analysis is, raising its events into the channel's event receiver and
/// initialized with its stored settings. An attached analyst whose plug-in is not loaded, or that
/// fails to start, is logged and left out.
/// </summary>
public class ChannelAnalyser : IDisposable
{
    private static readonly IMcLogger Logger = LoggerFactory.GetLogger("ChannelAnalyser");

    private readonly List<VideoAnalyst> _analysts = new List<VideoAnalyst>();

    private ChannelAnalyser(Guid channelId)
    {
        ChannelId = channelId;
    }

    public Guid ChannelId { get; }

    public ChannelAnalysisOptions AnalysisOptions { get; } = new ChannelAnalysisOptions();

    public IReadOnlyList<VideoAnalyst> Analysts
    {
        get { return _analysts; }
    }

    public static ChannelAnalyser CreateAnalyser(SecChannel channel, ChannelAnalyserState state, ArchiveWriter archiveWriter,
        ArchiveSynchronizer archiveSynchronizer, ServerEventReceiver eventReceiver, bool isReserved,
        IReplicationArchiveProvider replicationArchiveProvider, IPluginAnalystToolSet pluginAnalystToolSet,
        IMultiServerConfigReader multiServerConfigReader, IChannelsConfigReader channelsConfigReader)
    {
        var analyser = new ChannelAnalyser(channel.Id);
        foreach (Guid analystId in channel.AttachedAnalysts)
        {
            Type analystType = PluginManager.GetInstance().FindPluginType(analystId);
            if (analystType == null || !typeof(VideoAnalyst).IsAssignableFrom(analystType))
            {
                Logger.LogError("Analyst " + analystId + " of channel " + channel.Id + " is not loaded");
                continue;
            }
            try
            {
                var analyst = (VideoAnalyst)Activator.CreateInstance(analystType);
                analyst.GenerateEvent = (rawEvent, needToSave) => eventReceiver.ReceiveEvent(channel.Id, rawEvent, needToSave);
                var environment = new PluginEnvironment
                {
                    pluginSettings = pluginAnalystToolSet.ConfigReader.GetFullPluginSettingsForChannel(analystId, channel.Id)
                };
                analyst.Initialize(channel.Id, pluginAnalystToolSet, environment);
                analyser._analysts.Add(analyst);
                Logger.LogInfo("Analyst " + analystType.Name + " runs on channel " + channel.Id);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, "Analyst " + analystType.Name + " failed to start on channel " + channel.Id);
            }
        }
        return analyser;
    }

    /// <summary>The answer of the channel's analyst of the command's plug-in; null when none runs.</summary>
    public object ProcessCommand(PluginChannelCommand command)
    {
        VideoAnalyst analyst = _analysts.Find(a => a.GetType().GUID == command.PluginId);
        return analyst?.ProcessCommand(command.Command);
    }

    public void Dispose()
    {
        foreach (VideoAnalyst analyst in _analysts)
        {
            try
            {
                analyst.Dispose();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, "Analyst " + analyst.GetType().Name + " failed to stop");
            }
        }
        _analysts.Clear();
    }
}
