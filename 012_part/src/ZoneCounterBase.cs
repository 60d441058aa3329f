/*
 * Defines the shared contract for per-zone counters. GetAnalysisValues yields one integer per zone
 * in list order, and CheckZone selects the zones a counter handles. Derived constructors set the
 * enabled flag that IsEnabled exposes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using QueueCounter.Common;

/// <summary>
/// Базовый класс алгоритмов подсчёта по зонам
/// </summary>
public abstract class ZoneCounterBase : IDisposable
{
    protected bool enabled;

    public abstract int[] GetAnalysisValues(ImageData image, MotionMap motionMap,
        List<DetectZoneDef> zones, QueueCounterSettings settings);

    public abstract RawFrame GetRawFrame();

    public abstract bool CheckZone(DetectZoneDef zoneDef);

    public abstract int AnalysisAreaId { get; }

    public abstract void Dispose();

    public bool IsEnabled => enabled;

    /// <summary>
    /// переводит относительную зону в пиксельный прямоугольник
    /// </summary>
    protected System.Drawing.Rectangle ToPixelRect(Rect zone, System.Drawing.Size frameSize)
    {
        // Multiplies by the frame size and truncates toward zero: X 0.25 and Width 0.5 on a
        // 640-pixel width give 160 and 320.
        return new System.Drawing.Rectangle(
            (int)(zone.X * frameSize.Width),
            (int)(zone.Y * frameSize.Height),
            (int)(zone.Width * frameSize.Width),
            (int)(zone.Height * frameSize.Height));
    }

    protected ZoneCounterBase()
    {
    }
}
