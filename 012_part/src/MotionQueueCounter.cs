/*
 * Scores motion in each zone whose standing-people mode is off and returns -1 for the other zones.
 * Each zone's relative rectangle is scaled to the motion map's size. Every motion object then adds
 * its pixel count, weighted by the share of its bounding rectangle inside the zone and divided by
 * the image area and a scaled person size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using QueueCounter.Common;

/// <summary>
/// Algoritm, который анализирует движения объектов на изображении
/// </summary>
public class MotionQueueCounter : ZoneCounterBase
{
    public MotionQueueCounter()
    {
        enabled = true;
    }

    public override int[] GetAnalysisValues(ImageData image, MotionMap motionMap,
        List<DetectZoneDef> zones, QueueCounterSettings settings)
    {
        var result = new int[zones.Count];
        for (int i = 0; i < zones.Count; i++)
        {
            if (CheckZone(zones[i]))
            {
                var rect = zones[i].Zone;

                result[i] = GetZonePower(motionMap, rect, settings);
            }
            else
            {
                result[i] = -1;
            }
        }
        return result;
    }

    public override RawFrame GetRawFrame()
    {
        return default(RawFrame);
    }

    public override bool CheckZone(DetectZoneDef zoneDef)
    {
        return !zoneDef.StandingPeopleMode;
    }

    public override int AnalysisAreaId => -1;

    public override void Dispose()
    {
    }

    /// <summary>
    /// определяет суммарную "мощность" движения в зоне
    /// </summary>
    /// <param name="motionMap">карта движения</param>
    /// <param name="zone">зона для анализа</param>
    /// <param name="settings">настройки</param>
    /// <returns>возвращает суммарную "мощность" движения в зоне</returns>
    static int GetZonePower(MotionMap motionMap, Rect zone, QueueCounterSettings settings)
    {
        int result = 0;
        var points = zone;
        // Scale multiplies the relative rectangle by the motion map's width and height, so the
        // zone is in the same units as the map.
        points.Scale(motionMap.Width, motionMap.Height);

        foreach (var motionObject in motionMap.motionObjects)
        {
            result += CalculateZonePower(motionMap.Width, motionMap.Height, motionObject, points, settings);
        }
        return result;
    }

    /// <summary>
    /// Функция, которая посчитает "мощность" передвижения
    /// </summary>
    static int CalculateZonePower(int width, int height, MotionObject motionObject, Rect zone, QueueCounterSettings settings)
    {
        double imageSize = width * height;

        Rect motionObjectRect = MotionObjectGeometry.GetMotionObjectRectangle(motionObject);

        double mPower = AreaCalculator.GetSquare(motionObjectRect);
        // Objects with zero area return early, so the division by mPower below never divides by
        // zero.
        if (mPower < double.Epsilon)
            return 0;

        motionObjectRect.Intersect(zone);
        if (motionObjectRect == Rect.Empty)
            return 0;

        double knownMPower = AreaCalculator.GetSquare(motionObjectRect);
        double humanSizeRelative = settings.HumanRect.Width * settings.HumanRect.Height * 0.6;
        // Example: a 400-pixel object with half its box inside the zone gives 200. On a 100x100
        // map that is 0.02. With HumanRect 0.2x0.25 the divisor is 0.03, so the result is 0.67,
        // which truncates to 0.
        return (int)((motionObject.ObjectPixelsCount * knownMPower / mPower) / imageSize / humanSizeRelative);
    }
}
