/*
 * Counts people in configured detection areas and raises events from the counts. Initialize takes
 * the channel settings or defaults, maps background sensitivity to a number and creates one
 * detector for the chosen counting method. ProcessFrame drops frames that have no motion map or
 * come too soon after the last analyzed frame. AnalyzeFrame then runs the enabled detectors,
 * aligns their per-zone values, merges them with FrameStatistics.ComputeFilteredCounts and smooths
 * them over ten seconds of history. It raises periodic stats, threshold alerts and a visualization
 * event. Initialize must run before ProcessFrame, because _settings and _lastAlertTimes are
 * created there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.RealTimeFrameProviding;
using QueueCounter.Common;

[Guid("AFB97843-1E21-432D-92D7-B7A8E271B321")]
[PluginGUILocalizedNameAttribute("Plugins.QueueCounter.QueueCounterPluginName")]
[PluginHasSettingsAttribute]
public class QueueCounterAnalyst : VideoAnalyst
{
    private QueueCounterSettings _settings;
    /// <summary>
    /// Samples in arrival order, oldest first; SmoothOverHistory drops those more than 10 seconds
    /// older than the current frame.
    /// </summary>
    private readonly List<FrameCountSample> _countsHistory;
    /// <summary>
    /// Each Initialize call adds one detector to this list.
    /// </summary>
    private readonly List<ZoneCounterBase> _detectors;
    /// <summary>
    /// Holds, for each detection area, the time of its last alert; MinValue means no alert yet, so
    /// the first one is never held back.
    /// </summary>
    private DateTime[] _lastAlertTimes;
    /// <summary>
    /// Time of the last frame passed to AnalyzeFrame, used for throttling.
    /// </summary>
    private DateTime _lastProcessedTime;
    /// <summary>
    /// Counts analyzed frames so stats go out every 24th one.
    /// </summary>
    private ulong _frameCounter;

    public QueueCounterAnalyst()
    {
        _detectors = new List<ZoneCounterBase>();
        _countsHistory = new List<FrameCountSample>();
    }

    public override void Initialize(
        Guid channelId,
        IPluginAnalystToolSet toolSet,
        PluginEnvironment environment)
    {
        // load or create default settings
        var settings = environment
            .pluginSettings.channelSpecificSettings as QueueCounterSettings;
        // The `as` cast yields null when settings are missing or of another type; in both cases
        // defaults are used.
        _settings = settings ?? 
            QueueCounterSettings.DefaultSettings();
        // Sized to the area count so index i lines up with DetectionAreas[i].
        _lastAlertTimes = new DateTime[_settings.DetectionAreas.Count];
        for (var i = 0; i < _lastAlertTimes.Length; i++)
            _lastAlertTimes[i] = DateTime.MinValue;

        _lastProcessedTime = DateTime.MinValue;

        float sensitivity;
        // Only BackgroundZoneCounter takes this value; unknown enum values fall back to the Medium
        // value, 0.5.
        switch (_settings.BkgSensitivity)
        {
            case BackgroundSensitivity.Minimum:
                sensitivity = 0.1f;
                break;
            case BackgroundSensitivity.Low:
                sensitivity = 0.25f;
                break;
            case BackgroundSensitivity.Medium:
                sensitivity = 0.5f;
                break;
            case BackgroundSensitivity.High:
                sensitivity = 0.75f;
                break;
            case BackgroundSensitivity.Maximum:
                sensitivity = 1f;
                break;
            default:
                sensitivity = 0.5f;
                break;
        };

        switch (_settings.QueueCountingMethod)
        {
            case QcMethod.BricksBackground:
                _detectors.Add(new BackgroundZoneCounter(
                    toolSet.ImageResizer, 
                    toolSet.ImageCreator,
                    sensitivity));
                break;
            case QcMethod.OldMethod:
                _detectors.Add(new MotionQueueCounter());
                break;
            default:
                // An unknown method aborts initialization, leaving no detector.
                throw new ArgumentException("Неизвестный алгоритм подсчета длительного пребывания людей в очереди");
        }
    }

    public override void ProcessFrame(
        ImageData imageData,
        MotionMap motionMap,
        BackgroundImage background)
    {
        // К этому моменту бэкграунд уже должен быть проапдейчен. 
        if (motionMap == null) // Признак того, что движения нет
            return;
        
        // The background is stamped before the throttle check, so skipped frames still update it.
        background.Background.Timestamp = imageData.Timestamp;

        var eventTime = imageData.Timestamp;
        var timeDiff = eventTime - _lastProcessedTime;
        // Example with a 1 s window: frames at 0.0, 0.4 and 1.1 s. The first passes because the
        // start is MinValue, the second is dropped and the third is analyzed.
        if (timeDiff < DetectionDefaults.DefaultWindow)
            return;

        // Set before analysis, so a frame whose analysis throws still restarts the throttle
        // window.
        _lastProcessedTime = eventTime;

        AnalyzeFrame(imageData, motionMap);
    }

    /// <summary>
    /// Возвращает усреднённое по истории значение
    /// </summary>
    /// <param name="t">Временная метка</param>
    /// <param name="originalData">Входные данные</param>
    /// <returns>Усреднённые данные по истории</returns>
    private int[] SmoothOverHistory(DateTime t, int[] originalData)
    {
        // Works as a sliding mean: it trims old samples, appends this one and averages each zone
        // over the samples that have it. Example: 3, 4 and 4 give 11/3 ≈ 3.67, which rounds to 4.
        // Math.Round rounds halves to even, so 2.5 becomes 2.
        var smoothedData = new int[originalData.Length];

        while (_countsHistory.Count > 0 &&
               (t - _countsHistory[0].Timestamp).TotalSeconds > 10.0D)
            _countsHistory.RemoveAt(0);

        // The array is stored by reference, so the caller must not reuse it afterwards.
        _countsHistory.Add(new FrameCountSample
        {
            Counts = originalData,
            Timestamp = t 
        });

        for (var i = 0; i < _countsHistory[0].Counts.Length; ++i)
        {
            var zonesCount = 0;
            double s = 0.0D;
            for (var j = 0; j < _countsHistory.Count; ++j)
            {
                // Samples shorter than zone i are left out of both the sum and the divisor.
                if (i >= _countsHistory[j].Counts.Length)
                    continue;

                s += _countsHistory[j].Counts[i];
                zonesCount += 1;
            }

            smoothedData[i] = (int)Math.Round(s / zonesCount);
        }

        return smoothedData;
    }

    private void AnalyzeFrame(ImageData imageData, MotionMap motionMap)
    {
        try
        {
            // Gets one per-zone array per enabled detector.
            var counts = new List<int[]>(_detectors.Count);
            var frameTimeStamp = imageData.Timestamp;
            var sw = new Stopwatch();
            sw.Start();
            
            // count suspect groups
            foreach (var detector in _detectors.Where(detector => detector.IsEnabled))
                lock (detector)
                    counts.Add(detector.GetAnalysisValues(
                        imageData,
                        motionMap,
                        _settings.DetectionAreas,
                        _settings));

            

            // aggregate several onboard detectors counts into one
            SynchronizeDetectorCounts(counts);

            // Merges each zone across detectors. If no detector is enabled, the list is empty and
            // the average divides by zero. The catch below then logs the failure and skips the
            // frame.
            var detectorOutput = FrameStatistics.ComputeFilteredCounts(counts,
                _settings.DetectionAreas.Count);

            // Only stats and alerts use the smoothed values; the visualization gets
            // detectorOutput.
            var frameCounts = SmoothOverHistory(frameTimeStamp, detectorOutput);

            // make smart serialization of the result
            string outString = "";
            for (int i = 0; i < _settings.DetectionAreas.Count; i++)
            {
                // Builds text such as "0:3;1:5;".
                outString += i + ":" + frameCounts[i] + ";";
            }
            
            sw.Reset();
            
            // The post-increment makes the first analyzed frame emit stats, then every 24th after
            // it.
            if (_frameCounter++ % 24 == 0)
            {
                // stats update for UI
                
                var statsEvent = new QueueCountEvent(outString);
                GenerateEvent(statsEvent, false);
            }
            
            
            
            
            for (int i = 0; i < frameCounts.Length; i++)
            {
                // Each zone has a 120 s cooldown and alerts only when its count is strictly above
                // CntMax. Example with CntMax 5: 6 at t=0 alerts, 7 at t=60 stays silent and 6 at
                // t=121 alerts again.
                if ((frameTimeStamp - _lastAlertTimes[i]).TotalSeconds > 120.0D)
                {
                    var cnt = frameCounts[i];
                    var zone = _settings.DetectionAreas[i];
                    if (cnt > _settings.DetectionAreas[i].CntMax)
                    {
                        var alertEvent = new QueueCountAlertEvent(Guid.Empty, zone.Name, cnt, frameTimeStamp)
                        {
                            Comment = Localization.Strings.Plugins.QueueCounter.AlertMessage
                        };
                        GenerateEvent(alertEvent, true);

                        // Updated only when an alert fires, so the cooldown counts from the last
                        // alert.
                        _lastAlertTimes[i] = frameTimeStamp;
                    }
                }
            }

            var visEvent = new QueueCountVisEvent("");
            // Carries the merged but unsmoothed counts, together with each zone's rectangle,
            // thresholds and name.
            for (int i = 0; i < detectorOutput.Length; i++)
            {
                var data = new QueueCountZoneData()
                {
                    Cnt = detectorOutput[i],
                    ZoneRect = _settings.DetectionAreas[i].Zone,
                    MaxCnt = _settings.DetectionAreas[i].CntMax,
                    MedCnt = _settings.DetectionAreas[i].CntMed,
                    Name = _settings.DetectionAreas[i].Name
                };
                visEvent.Data.Add(data);
            }

            GenerateEvent(visEvent, false);
        }
        catch (Exception e)
        {
            // Every exception is logged and swallowed, so later frames are still processed.
            MemoryServices.GetLogger()
                .LogException(e, "Ошибка при попытке обработать кадр");
        }
    }

    public override PluginSettings SetSettings(
        Guid channelId, 
        ISettingsHost settingsHost, 
        PluginSettings currentSettings)
    {
        // Returns the given settings unchanged.
        return currentSettings;
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Переносит каждое неотрицательное значение зоны из массива детектора в ту же зону всех остальных массивов.
    /// Отрицательное значение означает, что детекции не было, и такое значение пропускается.
    /// </summary>
    /// <param name="indicatorData">Результаты детекторов: по одному массиву значений зон на детектор</param>
    private static void SynchronizeDetectorCounts(IReadOnlyList<int[]> indicatorData)
    {
        if (indicatorData == null ||
            indicatorData.Count == 0)
            return;

        var indicatorsCount = indicatorData.Count;
        // Changes the arrays in place, so the caller's list sees the result. An earlier detector
        // writes its value into later arrays before they are read. So for each zone, the first
        // detector with a non-negative value sets every array. Example: A=[2,-1] and B=[5,4] both
        // become [2,4]. Zones that are negative in every array are left unchanged.
        for (int z = 0;
            z < indicatorsCount;
            z++) // обработка одного детектора (нумерация массивов данных имеет смысл только внутри одного детектора)
        {
            // Assumes every other array has at least this many zones.
            var zonesCount = indicatorData[z].Length;
            for (int zI = 0; zI < zonesCount; zI++) // перебираем все зоны детектора
            {
                if (indicatorData[z][zI] < 0)
                    // детекция в зоне отсутствовала - пропускаем
                    continue;
                
                var currentMinimalZoneValue = indicatorData[z][zI];
                for (int detectorResultIndex = 0; detectorResultIndex < indicatorsCount; detectorResultIndex++)
                    indicatorData[detectorResultIndex][zI] = currentMinimalZoneValue;
            }
        }
    }
}

internal class MelviRixAttribute : Attribute
{
    /// <summary>
    /// The argument is ignored; the attribute stores nothing.
    /// </summary>
    public MelviRixAttribute(string cs)
    {
        
    }
}

public struct TrackedFrame
{
    public DateTime Timestamp;
    public List<Rect> Zones;
}

internal struct ResizeParameters
{
    public float XScale;
    public float YScale;
    
    public float Brightness;
    public float Contrast;

    public float Smoothing;
    public float TimeFast;
    public System.Drawing.Size TargetSize;
}

public struct TimedValue
{
    public DateTime Timestamp;
    public double Value;
}

/// <summary>
/// Holds one entry of _countsHistory: the per-zone counts of one frame and that frame's time.
/// </summary>
public struct FrameCountSample
{
    public DateTime Timestamp;
    public int[] Counts;
}

public struct RawFrame
{
    public byte[] Pixels;
    public int Width;
    public int Height;
}
