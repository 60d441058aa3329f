using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The analysis of one channel: one video analyst of each plug-in class the channel's config
/// attaches, created when the analysis is, raising its events into the channel's event receiver and
/// initialized with its stored settings; a dependent analyst is initialized with the base analyst it
/// names, which the channel runs once for all the analysts that depend on it. An attached analyst
/// whose plug-in is not loaded, or that fails to start, is logged and left out. The channel's decoded
/// frames come in through ProcessFrame.
/// </summary>
public class ChannelAnalyser : IDisposable
{
    private static readonly IMcLogger Logger = LoggerFactory.GetLogger("ChannelAnalyser");

    private readonly List<VideoAnalyst> _analysts = new List<VideoAnalyst>();

    /// <summary>The base analysts the dependent analysts name, by id (null for one that is not loaded).</summary>
    private readonly Dictionary<Guid, BaseVideoAnalyst> _baseAnalysts = new Dictionary<Guid, BaseVideoAnalyst>();

    /// <summary>The time of the last frame each dependent analyst was given.</summary>
    private readonly Dictionary<DependentVideoAnalyst, DateTime> _lastDependentFrames = new Dictionary<DependentVideoAnalyst, DateTime>();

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
            VideoAnalyst analyst = analyser.StartAnalyst(analystId, typeof(VideoAnalyst), channel, eventReceiver, pluginAnalystToolSet);
            if (analyst != null)
            {
                analyser._analysts.Add(analyst);
            }
        }
        return analyser;
    }

    private VideoAnalyst StartAnalyst(Guid analystId, Type analystKind, SecChannel channel, ServerEventReceiver eventReceiver,
        IPluginAnalystToolSet pluginAnalystToolSet)
    {
        Type analystType = PluginManager.GetInstance().FindPluginType(analystId);
        if (analystType == null || !analystKind.IsAssignableFrom(analystType))
        {
            Logger.LogError("Analyst " + analystId + " of channel " + channel.Id + " is not loaded");
            return null;
        }
        try
        {
            var analyst = (VideoAnalyst)Activator.CreateInstance(analystType);
            analyst.GenerateEvent = (rawEvent, needToSave) => eventReceiver.ReceiveEvent(channel.Id, rawEvent, needToSave);
            var environment = new PluginEnvironment
            {
                pluginSettings = pluginAnalystToolSet.ConfigReader.GetFullPluginSettingsForChannel(analystId, channel.Id)
            };
            var dependent = analyst as DependentVideoAnalyst;
            if (dependent == null)
            {
                analyst.Initialize(channel.Id, pluginAnalystToolSet, environment);
            }
            else
            {
                BaseVideoAnalyst baseAnalyst;
                if (!_baseAnalysts.TryGetValue(dependent.AnalystId, out baseAnalyst))
                {
                    baseAnalyst = (BaseVideoAnalyst)StartAnalyst(dependent.AnalystId, typeof(BaseVideoAnalyst), channel, eventReceiver, pluginAnalystToolSet);
                    _baseAnalysts[dependent.AnalystId] = baseAnalyst;
                }
                dependent.Initialize(channel.Id, pluginAnalystToolSet, environment, baseAnalyst);
            }
            Logger.LogInfo("Analyst " + analystType.Name + " runs on channel " + channel.Id);
            return analyst;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, "Analyst " + analystType.Name + " failed to start on channel " + channel.Id);
            return null;
        }
    }

    /// <summary>
    /// One decoded frame of the channel (BGR, 24 bits a pixel) with the motion found in it (null when
    /// nothing moved) and the channel's background: each base analyst makes its result of the frame,
    /// and each analyst gets the frame, a dependent analyst (while its frame analysis is on) with its
    /// base analyst's result, in its pixel format and at most once per its processing interval. An
    /// analyst that fails on a frame is logged.
    /// </summary>
    public void ProcessFrame(ImageData frame, MotionMap motionMap, BackgroundImage background)
    {
        lock (_analysts)
        {
            var baseData = new Dictionary<Guid, IVideoAnalystBaseData>();
            foreach (KeyValuePair<Guid, BaseVideoAnalyst> baseAnalyst in _baseAnalysts)
            {
                if (baseAnalyst.Value != null)
                {
                    try
                    {
                        baseData[baseAnalyst.Key] = baseAnalyst.Value.ProcessBaseFrame(frame, motionMap);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex, "Analyst " + baseAnalyst.Value.GetType().Name + " failed on a frame of channel " + ChannelId);
                    }
                }
            }

            ImageData yuvFrame = null;
            foreach (VideoAnalyst analyst in _analysts)
            {
                try
                {
                    var dependent = analyst as DependentVideoAnalyst;
                    if (dependent == null)
                    {
                        analyst.ProcessFrame(frame, motionMap, background);
                        continue;
                    }
                    IVideoAnalystBaseData data;
                    DateTime lastFrame;
                    if (!dependent.IsFrameAnalysisEnabled || !baseData.TryGetValue(dependent.AnalystId, out data) || data == null
                        || _lastDependentFrames.TryGetValue(dependent, out lastFrame) && frame.Timestamp - lastFrame < dependent.ProcessingInterval)
                    {
                        continue;
                    }
                    _lastDependentFrames[dependent] = frame.Timestamp;
                    dependent.ProcessFrame(dependent.PixelFormat == VAPixelFormat.YUV ? yuvFrame ?? (yuvFrame = ToYuv(frame)) : frame, motionMap, data);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, "Analyst " + analyst.GetType().Name + " failed on a frame of channel " + ChannelId);
                }
            }
        }
    }

    /// <summary>
    /// The BGR frame as planar YUV 4:4:4 (the Y, Cb and Cr planes of Width x Height bytes one after
    /// another; JPEG's full-range YCbCr).
    /// </summary>
    private static ImageData ToYuv(ImageData frame)
    {
        byte[] planes = null;
        PlaneConverter.ConvertBgrToPlanar(frame.Data, frame.Width, frame.Height, frame.Stride, ref planes);
        return new ImageData(frame.Width, frame.Height, planes, frame.Timestamp, 24, frame.Width);
    }

    /// <summary>The answer of the channel's analyst of the command's plug-in; null when none runs.</summary>
    public object ProcessCommand(PluginChannelCommand command)
    {
        VideoAnalyst analyst = _analysts.Find(a => a.GetType().GUID == command.PluginId);
        return analyst?.ProcessCommand(command.Command);
    }

    public void Dispose()
    {
        lock (_analysts)
        {
            foreach (VideoAnalyst analyst in _analysts.Concat(_baseAnalysts.Values.Where(baseAnalyst => baseAnalyst != null)))
            {
                try
                {
                    (analyst as DependentVideoAnalyst)?.OnStop();
                    analyst.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, "Analyst " + analyst.GetType().Name + " failed to stop");
                }
            }
            _analysts.Clear();
            _baseAnalysts.Clear();
        }
    }
}
