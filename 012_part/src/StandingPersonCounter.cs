/*
 * Flags people standing still in zones whose standing-people mode is on. Each call may sample the
 * frame into a history of up to eight. When eight samples in a row show no change inside the
 * zones, the newest becomes the background. Once a background exists, each zone's changed pixels
 * are counted against the background and against an earlier sample. GetChange turns these counts
 * into 0/1 scores kept in a per-zone timed window, whose average decides the result. The windows
 * are created on the first call and indexed by zone position, so the zone list must keep its count
 * and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using QueueCounter.Common;

/// <summary>
/// Algoritm, который анализирует движения объектов на изображении
/// </summary>
public class StandingPersonCounter : ZoneCounterBase
{
    /// <summary>
    /// _bkg stays null until CalcBkg finds a still period. While it is null, GetAnalysisValues
    /// returns all zeros.
    /// </summary>
    private ImageData _bkg;
    /// <summary>
    /// Sampled frames, oldest first, capped at eight by CalcBkg.
    /// </summary>
    private List<ImageData> _lastProcessed;
    /// <summary>
    /// Holds one timed list of 0/1 scores per zone index, trimmed to the zone's StandingPeopleTime
    /// in GetChange.
    /// </summary>
    private List<List<TimedValue>> _SP_CurrChanges;
    private int _curFrmNumb;

    private void CreateLists(List<DetectZoneDef> zones)
    {
        _SP_CurrChanges = new List<List<TimedValue>>();
        foreach (var zone in zones)
            _SP_CurrChanges.Add(new List<TimedValue>());
    }

    /// <summary>
    /// This is the gap between samples while no background exists. _bkgCalcPeriod is the gap once
    /// one does.
    /// </summary>
    private System.TimeSpan _bkgCalcCycle = new TimeSpan(0, 0, 0, 5);
    private System.TimeSpan _bkgCalcPeriod = new TimeSpan(0, 0, 0, 60);
    /// <summary>
    /// MinValue makes the first frame's gap large enough that it is sampled at once.
    /// </summary>
    private DateTime _bkgCalcLastFrmTT = DateTime.MinValue;

    public StandingPersonCounter()
    {
        enabled = true;
        _lastProcessed = new List<ImageData>();
    }

    /// <summary>
    /// Returns raw pixel counts per zone, not fractions. A pixel counts for every zone containing
    /// it (relative bounds, inclusive) when all six channel values are nonzero and any channel
    /// differs by more than 25. Both frames are read as packed three-byte pixels of the same size.
    /// </summary>
    private List<double> CalculatePercent(ImageData image, ImageData lastImg, List<DetectZoneDef> zones, string FrNamePref, System.Drawing.Color imgColor)
    {
        const byte c_levelOfSensitivity = 25;

        var currChanges = new List<double>();
        foreach (var item in zones)
        {
            currChanges.Add(0);
        }
        
        for (int y = 0; y < image.Size.Height; y++)
            for (int x = 0; x < image.Size.Width; x++)
            {
                // localYPercent holds the column fraction and is tested against Left and Right.
                // localXPercent holds the row fraction and is tested against Top and Bottom.
                double localYPercent = x / (double)image.Size.Width;
                double localXPercent = y / (double)image.Size.Height;

                for (int zoneCount = 0; zoneCount < zones.Count; zoneCount++)
                {
                    Rect zone = zones[zoneCount].Zone;
                    var xIsInZoneX =  localYPercent >= zone.Left && localYPercent <= zone.Right;
                    var xIsInZoneY = localXPercent >= zone.Top && localXPercent <= zone.Bottom;

                    if (xIsInZoneX && xIsInZoneY)
                    {
                        int pixelStart = (y * image.Size.Width + x) * 3;
                        byte currentRed = image.Data[pixelStart];
                        byte currentGreen = image.Data[pixelStart + 1];
                        byte currentBlue = image.Data[pixelStart + 2];

                        byte bkgRed = lastImg.Data[pixelStart];
                        byte bkgGreen = lastImg.Data[pixelStart + 1];
                        byte bkgBlue = lastImg.Data[pixelStart + 2];

                        // A pixel with any zero channel in either frame is ignored entirely.
                        if (currentRed > 0 &&            currentGreen > 0 &&            currentBlue > 0 &&            bkgRed > 0 &&                       bkgGreen > 0 &&                       bkgBlue > 0)
                        {
                            if (Math.Abs(currentRed - bkgRed) > c_levelOfSensitivity ||  Math.Abs(currentGreen - bkgGreen) > c_levelOfSensitivity ||  Math.Abs(currentBlue - bkgBlue) > c_levelOfSensitivity)
                            {
                                currChanges[zoneCount]++;
                            }
                        }
                    }
                }

            }

        return currChanges;
    }

    /// <summary>
    /// Rates a pair of frames as changed (1) or not (0). sA counts pixels lying in at least one
    /// zone, once each; sR counts those with any channel differing by more than 25.
    /// </summary>
    private double Calculate(ImageData image, ImageData lastImg, List<DetectZoneDef> zones)
    {
        const byte c_levelOfSensitivity = 25;
        long sA = 0;
        long sR = 0;
        for (int y = 0; y < image.Size.Height; y++)
            for (int x = 0; x < image.Size.Width; x++)
            {
                double localXPercent = x / (double)image.Size.Width;
                double localYPercent = y / (double)image.Size.Height;
                bool zoneCalculated = false;

                for (int i = 0; i < zones.Count; i++)
                {
                    Rect zone = zones[i].Zone;
                    if (localXPercent >= zone.Left && localXPercent <= zone.Right &&
                        localYPercent >= zone.Top && localYPercent <= zone.Bottom && !zoneCalculated)
                    {
                        zoneCalculated = true;
                        sA++;
                        int pixelStart = (y * image.Size.Width + x) * 3;
                        byte currentRed = image.Data[pixelStart];
                        byte currentGreen = image.Data[pixelStart + 1];
                        byte currentBlue = image.Data[pixelStart + 2];

                        byte bkgRed = lastImg.Data[pixelStart];
                        byte bkgGreen = lastImg.Data[pixelStart + 1];
                        byte bkgBlue = lastImg.Data[pixelStart + 2];

                        if (Math.Abs(currentRed - bkgRed) > c_levelOfSensitivity ||
                            Math.Abs(currentGreen - bkgGreen) > c_levelOfSensitivity ||
                            Math.Abs(currentBlue - bkgBlue) > c_levelOfSensitivity)
                            sR++;
                    }
                }
            }

        // At least 1% must change. With 10000 zone pixels, 99 changed gives 0 and 100 gives 1.
        // With no zone pixels both counts are 0, so the result is 1.
        if (sR < sA * 0.01)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Averages Calculate over each consecutive pair, giving the fraction of pairs that changed.
    /// Eight samples make seven pairs, so results move in steps of 1/7; fewer than two samples
    /// return -1.
    /// </summary>
    private double OldCalculate(List<ImageData> lastProcessed, List<DetectZoneDef> zones)
    {
        if (lastProcessed.Count < 2)
            return -1;

        double changes = 0;
        for (int i = 1; i < lastProcessed.Count; i++)
        {
            changes += Calculate(lastProcessed[i], lastProcessed[i - 1], zones);
        }

        changes /= (lastProcessed.Count - 1);
        return changes;
    }

    private void CalcBkg(ImageData image, List<DetectZoneDef> zones)
    {
        if (_bkg != null)
        {
            if (image.Timestamp - _bkgCalcLastFrmTT < _bkgCalcPeriod)
                return;
        }
        else if (image.Timestamp - _bkgCalcLastFrmTT < _bkgCalcCycle)
            return;

        // The oldest sample is dropped before adding, so the history never exceeds eight.
        if (_lastProcessed.Count >= 8)
            _lastProcessed.RemoveAt(0);

        _lastProcessed.Add(image);
        _bkgCalcLastFrmTT = image.Timestamp;

        // No decision is made until the history is full.
        if (_lastProcessed.Count < 8)
            return;

        double result = OldCalculate(_lastProcessed, zones);

        if (result < 0)
            return;

        // A background is stored only when none of the 7 pairs changed. The timestamp moves
        // forward at every sample, so sampling keeps its pace until a still period is found.
        if (result < 0.01)
        {
            _bkg = new ImageData(image);
            _bkgCalcLastFrmTT = image.Timestamp;
        }
    }

    /// <summary>
    /// Public Metod
    /// </summary>
    public override int[] GetAnalysisValues(ImageData image, MotionMap motionMap, List<DetectZoneDef> zones, QueueCounterSettings settings)
    {
        // The lists are sized from the zones of the first call only.
        if (_SP_CurrChanges == null)
            CreateLists(zones);

        _curFrmNumb++;
        CalcBkg(image, zones);

        var result = new int[zones.Count];
        var useBkgA = _bkg != null;

        // Until a background exists every entry stays 0, including zones where CheckZone is false;
        // those get -1 only afterwards.
        var useBkg = useBkgA && _lastProcessed.Count > 1;
        if (useBkg)
        {
            // Index Count-2 skips the newest sample, which is this very frame when CalcBkg has
            // just stored it.
            var currChanges = CalculatePercent(image, _lastProcessed[_lastProcessed.Count - 2], zones, "fr", System.Drawing.Color.Red);
            var bkgChanges = CalculatePercent(image, _bkg, zones, "bkg", System.Drawing.Color.DodgerBlue);

            for (int i = 0; i < zones.Count; i++)
            {
                if (CheckZone(zones[i]))
                {
                    result[i] = GetChange(currChanges[i], bkgChanges[i], image, zones[i], i, settings);
                }
                else
                {
                    result[i] = -1;
                }
            }
        }

        return result;
    }

    public override RawFrame GetRawFrame()
    {
        return default(RawFrame);
    }

    /// <summary>
    /// Scores 1 when over 20% of the zone's pixels differ from the background while under a quarter
    /// as many differ from the earlier sample. Example: a 100x50 zone with 1500 background changes
    /// (0.3) and 200 recent changes (0.13 of 1500) scores 1.
    /// </summary>
    private int GetChange(double currChanges, double bkgChanges, ImageData image, DetectZoneDef zone, int ind, QueueCounterSettings settings)
    {
        Rect rectZone = new Rect(
            zone.Zone.Left * image.Size.Width,
            zone.Zone.Top * image.Size.Height,
            zone.Zone.Width * image.Size.Width,
            zone.Zone.Height * image.Size.Height);

        double changedBkgPercent = bkgChanges / (rectZone.Width * rectZone.Height);

        var currZCh = _SP_CurrChanges[ind];

        double Val = 0;
        // When bkgChanges is 0 the first test fails, so the ratio is never evaluated.
        if (changedBkgPercent > 0.2 && (currChanges / bkgChanges) < 0.25)
            Val = 1;
        else
            Val = 0;

        currZCh.Add(new TimedValue(){ Value = Val, Timestamp = image.Timestamp });

        var newestTT = image.Timestamp;
        // Returns 0 until the oldest stored score is a full StandingPeopleTime older than this
        // frame.
        if (newestTT - currZCh[0].Timestamp < zone.StandingPeopleTime)
            return 0;
        // Drops scores older than the window; a score exactly at its edge stays.
        while (newestTT - currZCh[0].Timestamp > zone.StandingPeopleTime)
            currZCh.RemoveAt(0);

        double val = 0;
        for (int i = 0; i < currZCh.Count; i++)
        {
            val += currZCh[i].Value;
        }

        // This is a mapping for 
        // zone.StandingPeopleSensitivity ==  1 -> 0.5
        // zone.StandingPeopleSensitivity == -1 -> 1.5
        var validVal = (-0.5) * zone.StandingPeopleSensitivity + 1;

        // At sensitivity 1 the threshold is 0.5, so six 1s among ten scores give 0.6 and return 1.
        return (val / currZCh.Count > validVal ? 1 : 0);
    }

    public override bool CheckZone(DetectZoneDef zoneDef)
    {
        return zoneDef.StandingPeopleMode ? true : false;
    }

    public override int AnalysisAreaId => -1;

    public override void Dispose()
    {
    }
}
