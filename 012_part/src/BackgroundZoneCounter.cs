/*
 * Estimates how many people occupy each detection zone by shrinking every frame to a small fixed
 * size and feeding it to two background models, one that learns quickly and one that learns
 * slowly. GetAnalysisValues runs once per frame: it clears the shared foreground mask, resizes
 * into a pooled buffer, updates both models, and then either counts zones or returns -1 per zone
 * while a model is still learning. A pixel counts as foreground when either model flags it. A
 * zone's count is its foreground pixel total divided by 55% of a person-sized rectangle, scaled to
 * the frame. GetRawFrame exposes the mask left by the last call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gardalor;
using Gardalor.Services;
using Gardalor.Analysis;
using Analysis.Bricks;
using QueueCounter.Common;
using Rect = System.Windows.Rect;
using IImageResizer = Gardalor.Services.IImageResizer;

public class BackgroundZoneCounter : ZoneCounterBase
{
    readonly IImageResizer _imageResizer;
    /// <summary>
    /// Short learning time (5, rate 1), so it follows recent changes in the scene.
    /// </summary>
    readonly Background _bgFast;
    /// <summary>
    /// Long learning time (360, rate 12), so slower changes still stand out against it.
    /// </summary>
    readonly Background _bgSlow;
    readonly IImageCreator _imageCreator;
    /// <summary>
    /// Created lazily on the first GetAnalysisValues call. It is sized for three frames of that
    /// first call's frame size.
    /// </summary>
    IBytesMemoryManager _memoryManager;
    readonly object _syncRoot;

    /// <summary>
    /// Saved by each GetAnalysisValues call so CheckZonesByBackgroundModel can read HumanRect.
    /// </summary>
    QueueCounterSettings _queueCounterSettings;
    /// <summary>
    /// One byte per pixel of the downscaled frame; 0xFF marks a foreground pixel inside some zone.
    /// </summary>
    readonly byte[] _mask;
    readonly int _frameWidth;
    readonly int _frameHeight;
    /// <summary>
    /// Uses a fixed 80x60 working frame, and movementSensor becomes the sensitivity of both models.
    /// </summary>
    public  BackgroundZoneCounter(IImageResizer imageResizer, IImageCreator imageCreator, float movementSensor)
    {
        if (imageResizer == null)
            throw new ArgumentNullException("imageResizer");
        _imageResizer = imageResizer;
        _imageCreator = imageCreator;
        var paramFast = GetPersonBackgroundModelParam(movementSensor, 5.0f, 1);
        var paramSlow = GetPersonBackgroundModelParam(movementSensor, 360, 12);
        _bgFast = new CVBackgroundModel();
        _bgSlow = new CVBackgroundModel();
        _bgFast.Initialize(paramFast);
        _bgSlow.Initialize(paramSlow);
        enabled = true;
        _frameWidth = 80;
        _frameHeight = 60;
        _mask = new byte[_frameWidth * _frameHeight];
        _syncRoot = new object();
    }
    /// <summary>
    /// Takes the frame size and model settings from holder. Contrast and Smoothing fall back to 1
    /// when not positive, so neither learning rate is zero or negative.
    /// </summary>
    internal BackgroundZoneCounter(IImageResizer imageResizer, IImageCreator imageCreator, ResizeParameters holder)
    {
        _imageResizer = imageResizer;
        _imageCreator = imageCreator;
        var paramFast = GetPersonBackgroundModelParam(holder.XScale, holder.TimeFast, holder.Contrast > 0 ? holder.Contrast : 1);
        var paramSlow = GetPersonBackgroundModelParam(holder.XScale, holder.Brightness, holder.Smoothing > 0 ? holder.Smoothing : 1);
        _bgFast = new CVBackgroundModel();
        _bgSlow = new CVBackgroundModel();
        _bgFast.Initialize(paramFast);
        _bgSlow.Initialize(paramSlow);
        enabled = true;
        _frameWidth = holder.TargetSize.Width;
        _frameHeight = holder.TargetSize.Height;
        _mask = new byte[_frameWidth * _frameHeight];
        _syncRoot = new object();
    }



    public override int[] GetAnalysisValues(ImageData source, MotionMap map, List<DetectZoneDef> zones, QueueCounterSettings settings)
    {
        _queueCounterSettings = settings;
        int[] results;

        var size = new Size(_frameWidth, _frameHeight);
        // Bytes per row of the downscaled image: 80 px at 24 bits per pixel gives 240 bytes, and
        // 60 rows give a 14400-byte frame.
        int stride_8u3 = size.Width*source.BitPerPixel/8;
        // Cleared every frame so the mask only holds the foreground from this call.
        // GetRawFrame returns this same array.
        for (int i = 0; i < _mask.Length; i++)
            _mask[i] = 0;

        var frameSize_8u3 = stride_8u3*size.Height;

        if (_memoryManager == null)
            _memoryManager =
                MemoryServices.GetImageOperation().CreateBytesMemoryManager(frameSize_8u3 * 3,
                    frameSize_8u3);
         
        using (IReferencedBytes refSrcBuffer = _memoryManager.CreateReferencedBytes(frameSize_8u3))
        {
            using (IReferencedImage refImage = _imageCreator.GetReferenceImageFromReferenceBytes(source.Timestamp,
                new Size(size.Width, size.Height),
                stride_8u3, source.BitPerPixel, refSrcBuffer))
            {
                // A failed resize returns null instead of a count array, and neither model is
                // updated for that frame.
                if (!_imageResizer.ScaleBgrV(source, refImage, ScaleQuality.LowQuality))
                    return null;


                using (IUnsafeBytes unsafeSrcFrame = refImage.TryGetUnsafeBytes())
                {
                    // Wraps the resized pixels by pointer, so it is only valid inside this using
                    // block, where both model updates run.
                    var image = new SafeImage(unsafeSrcFrame.Ptr, size.Width, size.Height, stride_8u3,
                        (ulong)source.Timestamp.Ticks);
                    {
                        var backgroundDataFast = new SafeBackgroundData(image, 0);
                        // Both models are updated on every frame, ready or not, so they keep
                        // learning while -1 is returned.
                        _bgFast.Update(backgroundDataFast);
                        var isBackgroundReadyFast = _bgFast.GetState() == UpdateState.Ready;
                        var backgroundFast = _bgFast.GetResult();
                        var backgroundDataSlow = new SafeBackgroundData(image, 0);
                        _bgSlow.Update(backgroundDataSlow);
                        var isBackgroundReadySlow = _bgSlow.GetState() == UpdateState.Ready;
                        var backgroundSlow = _bgSlow.GetResult();
                        // Both models must be Ready. Until then, -1 tells the caller there is
                        // no estimate yet rather than zero people.
                        if (isBackgroundReadyFast && isBackgroundReadySlow)
                            results = CheckZonesByBackgroundModel(backgroundFast, backgroundSlow, zones);
                        else
                        {
                            results = CreateNegativeOneResults(zones);
                        }
                    }
                }
            }
        }
        return results;
    }

    public override RawFrame GetRawFrame()
    {
        return new RawFrame
        {
            Pixels = _mask,
            Height = _frameHeight,
            Width = _frameWidth
        };
    }

    private int[] CheckZonesByBackgroundModel(SafeBackgroundResult fast, SafeBackgroundResult slow, IReadOnlyList<DetectZoneDef> zones)
    {
        var results = new int[zones.Count];
        var backgroundFast = fast.Background;
        var dx = backgroundFast.Width;
        var dy = backgroundFast.Height;

        // The person size from settings is normalized, and Scale turns it into pixels of the
        // background's size.
        var motionSize = new Rect(_queueCounterSettings.HumanRect.Top, _queueCounterSettings.HumanRect.Left,
            _queueCounterSettings.HumanRect.Width, _queueCounterSettings.HumanRect.Height);
        motionSize.Scale(dx, dy);
        // Example: a 0.1 by 0.3 person rectangle on 80x60 becomes 8 by 18 = 144 pixels, giving a
        // threshold of 79.2.
        var threshold = (motionSize.Width * motionSize.Height) * 0.55; // порог - 55% размера детектируемого объекта

        var maskAll = new byte[dx * dy];
        var maskAvg = new byte[dx * dy];
        for (int i = 0; i < results.Length; i++)
        {
            double pixelsCount = 0;
            var zone = zones[i];
            var zoneRect = zone.Zone;
            // Turns the normalized zone into pixel coordinates. The loops assume it lies within
            // the frame, as no bounds are checked.
            zoneRect.Scale(dx, dy);
            // Index of the zone's top-left pixel in the row-major frame; each following row starts
            // dx further on.
            var ofs = (int)zoneRect.Y * dx + (int)zoneRect.X;
            var maskContur = new byte[(int)zoneRect.Width * (int)zoneRect.Height];

            for (int y = 0; y < (int)zoneRect.Height; y++)
            {
                var frameXY = ofs + y * dx;
                for (int x = 0; x < (int)zoneRect.Width; x++)
                {
                    //проверяем на двух моделях с разной скоростью обновления
                    if(fast[frameXY] > 0 || slow[frameXY] > 0)
                    {
                        maskContur[x + (y * (int)zoneRect.Width)] = 0xFF;
                        pixelsCount++;
                        // A pixel inside overlapping zones adds to each zone's count, but the
                        // shared mask just marks it.
                        _mask[frameXY] = 0xFF;
                    }
                    if (fast[frameXY] > 0)
                        maskAll[frameXY] = 0xFF;
                    if(slow[frameXY] > 0)
                        maskAvg[frameXY] = 0xFF;
                    frameXY++;
                }
            }

            // Truncated toward zero: with a threshold of 79.2, 200 foreground pixels give 2.52,
            // reported as 2 people.
            var result = (int) (pixelsCount/threshold);

            results[i] = result;
        }
        return results;
    }

    /// <summary>
    /// Holds one -1 per zone; an empty zone list yields an empty array.
    /// </summary>
    private static int[] CreateNegativeOneResults(IReadOnlyCollection<DetectZoneDef> zones)
    {
        var results = new int[zones.Count];
        for (int i = 0; i < results.Length; i++)
            results[i] = -1;
        return results;
    }

    /// <summary>
    /// Accepts every zone.
    /// </summary>
    public override bool CheckZone(DetectZoneDef zone)
    {
        return true;
    }

    public override int AnalysisAreaId => -1;
    public override void Dispose()
    {
        // The lock keeps two Dispose calls from disposing the models at the same time.
        lock (_syncRoot)
        {
            if (_bgFast != null)
                _bgFast.Dispose();
            if (_bgSlow != null)
                _bgSlow.Dispose();
        }
    }

    /// <summary>
    /// Builds the parameters for one model: sensor sets the sensitivity, the resolution is fixed at
    /// 15, and the learning time and rate pass straight through.
    /// </summary>
    private static BackgroundParameters GetPersonBackgroundModelParam(float sensor, float learningTime, float learningRate)
    {
        return new BackgroundParameters
        {
            Thresholds = new ThresholdConfig
            {
                ImageResolution = 15,
                Entry = new ThresholdEntry
                {
                    Sensitivity = sensor,
                    Histogram = new HistogramSettings()
                }
            },
            LearningTime = learningTime,
            LearningRate = learningRate
        };
    }
}
