using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis;
using QueueCounter.Common;

/// <summary>
/// Flags a zone with 1 once the image inside it has stayed still for the zone's StandingPeopleTime.
/// Zones that are not in standing mode get -1.
/// </summary>
public class StandingPeopleQueueVerificatorFromPerson : ZoneCounterBase
{
    private SitioStandverificator[] _queueItemsStayPeople;
    private ImageData _svImage;

    public StandingPeopleQueueVerificatorFromPerson()
    {
        enabled = true;
    }

    public override int IndexQueueMaker { get { return -1; } }
    public override void Dispose()
    {

    }
    public override bool NeedAnalize(DetectZoneDef zone)
    {
        return zone.StandingPeopleMode;
    }

    public override int[] Motions(Gardalor.ImageData image, MotionMap map, List<DetectZoneDef> zones, QueueCounterSettings queueSettings)
    {
        var result = new int[zones.Count];

        // The first call has no previous frame to compare with. It only creates the per-zone state
        // and returns all zeros.
        if (_queueItemsStayPeople == null)
        {
            _queueItemsStayPeople = CreateCheckStandings(zones);
        }
        else
        {
            for (int i = 0; i < zones.Count; i++)
            {
                if (NeedAnalize(zones[i]))
                {
                    
                    CheckStayPeople(image, zones[i], _queueItemsStayPeople[i]);

                    if (_queueItemsStayPeople[i].StandingTime >= zones[i].StandingPeopleTime)
                    {
                        result[i] = 1;
                    }
                }
                else
                {
                    result[i] = -1;
                }
            }
        }
        
        // Copies this frame as the reference for the next call. It must run after the comparison,
        // because CheckStayPeople reads the previous frame.
        _svImage = new ImageData( image);

        return result;
    }

    public override RawFrame GetVerificatorParamsHolder()
    {
        return default(RawFrame);
    }

    // При достаточной близости значения будем счиать 0.
    // Больше этого - стоящим, меньше - телепающим
    private static readonly double SVMagicNumber = 0.02;
    private static readonly double SVMagicMax = 0.3;

    private static readonly double c_fMagicBigExp = 2.718281828459045;

    private void CheckStayPeople(ImageData image, DetectZoneDef zoneProps, SitioStandverificator Verificator)
    {
        // вычисляем дельту времени между текущим кадром и предыдущим
        TimeSpan deltaTime = image.Timestamp - _svImage.Timestamp;

        // Определим площадь анализируемой области
        double regionArea = zoneProps.Zone.Width * zoneProps.Zone.Height;

        double modetionCoeffd = 0;
        double modetionCoeffAllDown = 0;

        int width = image.Size.Width;
        int height = image.Size.Height;
        int stride = image.Stride;
        int top = (int)(((height - 1) * zoneProps.Zone.Top));
        int bottom = (int)(((height - 1) * zoneProps.Zone.Bottom));
        int left = (int)(((width - 1) * zoneProps.Zone.Left));
        int right = (int)(((width - 1) * zoneProps.Zone.Right));

        // ищем движение в каждом пикселе изображения
        for (int y = top; y <= bottom; y++)
        {
            for (int x = left; x <= right; x++)
            {
                // Assumes 3 bytes per pixel in BGR order, and the same stride and size for both
                // frames.
                var offset = y * stride + x * 3;
                var b1 = _svImage.Data[offset];
                var g1 = _svImage.Data[offset + 1];
                var r1 = _svImage.Data[offset + 2];

                var b2 = image.Data[offset];
                var g2 = image.Data[offset + 1];
                var r2 = image.Data[offset + 2];

                var delb = b2 - b1;
                var delg = g2 - g1;
                var delr = r2 - r1;

                var deltaAll = b1 * b1 + g1 * g1 + r1 * r1;
                var deltaAll2 = delb * delb + delg * delg + delr * delr;

                modetionCoeffd += deltaAll;
                modetionCoeffAllDown += deltaAll2;
            }
        }

        // Squared colour change, relative to the previous frame's energy, per unit of zone area,
        // per second. Equal timestamps divide by zero.
        double modMotionCoeffAll = modetionCoeffAllDown / modetionCoeffd /
            regionArea / deltaTime.TotalSeconds;

        double cur, end;
        GetRangeOnSensitive(zoneProps.StandingPeopleSensitivity, out cur, out end);

        //коэффициенты  становятся ближе 0 если картинка и фон становится более похож,
        // и слишком похож когда картинка и фон одинаковы.
        // Небольшие заресы фоновые за фоном, приводит к сильному взлету коэффициентра.
        // В зависимости от положения в интервале обрабатываем поведение человека
        bool bIsInMinRange = cur <= modMotionCoeffAll && modMotionCoeffAll <= end;
        // Below the range counts as absence: time keeps adding only if a person was already
        // standing. Above the range is movement and resets everything.
        bool bIsSmallRadius = modMotionCoeffAll < cur ? true : false;

        // Человек стоит на месте
        if (bIsInMinRange)
        {
            Verificator.IsStanding = true;
            Verificator.StandingTime += deltaTime;
            Verificator.AbsenceTime = TimeSpan.FromSeconds(0);
        }
        else
        {
            // Человек попал в фоновый шум
            if (bIsSmallRadius)
            {
                Verificator.AbsenceTime += deltaTime;

                if (Verificator.IsStanding)
                {
                    Verificator.StandingTime += deltaTime;
                }
            }
            // Если движение превысило порог чуствительности - сброс
            else
            {
                Verificator.IsStanding = false;
                Verificator.StandingTime = TimeSpan.FromSeconds(0);
                Verificator.AbsenceTime = TimeSpan.FromSeconds(0);
            }
        }

        // Если игнор таймер установлен при высоком уровне чуствительноссти
        // - таймер никогда не превысит нормативного времени - так что проверим, не превышено ли игнор время
        if (end == double.MaxValue && Verificator.AbsenceTime.TotalSeconds > 0
                || Verificator.AbsenceTime >= GetRangeOnNormativeTime(zoneProps.StandingPeopleTime))
        {
            Verificator.IsStanding = false;
            Verificator.StandingTime = TimeSpan.FromSeconds(0);
        }

        Verificator.Score = modMotionCoeffAll;
    }

    // Вычисление нормативного времени для достижения нужного порога
    private TimeSpan GetRangeOnNormativeTime(TimeSpan zoneStandingPeoplTime)
    {
        double normMinTime = zoneStandingPeoplTime.TotalSeconds;

        // For example, a 30 s standing time gives 6 s of allowed absence.
        return TimeSpan.FromSeconds(normMinTime / 5);
    }

    // Вычисление границ диапазонов на точки слежение за проходом человека заданной скорости
    private void GetRangeOnSensitive(double zoneStandingPeopleSensitivity, out double minCur, out double maxCur)
    {
        // Sensitivity 1 gives [0.02, unlimited] and 0 gives [0, 0.3]. Values in between scale both
        // bounds by exp(-e * (s - 0.5)). For example, 0.5 gives [0.02, 0.3] and 0.75 gives about
        // [0.0101, 0.152].
        if (Math.Abs(zoneStandingPeopleSensitivity - 1) < 0.01)
        {
            // Коэфициент чуствительности 1.00 - Значит проверяем на самых медленных людей и будем
            //определять с ними иначе мы начнем резко игнорировать быстрых людей
            minCur = SVMagicNumber;
            maxCur = double.MaxValue;
        }
        else if (Math.Abs(zoneStandingPeopleSensitivity) < 0.01)
        {
            // Коэфициент чуствительности 0.00 - самые быстрые люди не обнаруживаются
            minCur = 0;
            maxCur = SVMagicMax;
        }
        else
        {
            // Равномерное распределение значения в зависимости от
            // чувствительности

            double expCoef = Math.Exp(-c_fMagicBigExp * (zoneStandingPeopleSensitivity - 0.5f));

            minCur = SVMagicNumber * expCoef;
            maxCur = SVMagicMax * expCoef;
        }
    }

    //  инициализация данных камеры для зонных анализаторов
    private SitioStandverificator[] CreateCheckStandings(List<DetectZoneDef> referenceZones)
    {
        int zonesCount = referenceZones.Count;
        SitioStandverificator[] cameraVerificatorData = new SitioStandverificator[zonesCount];

        for (int i = 0; i < zonesCount; i++)
        {
            cameraVerificatorData[i] = CreateZoneDataVerificatorForVerification(referenceZones[i]);
        }

        return cameraVerificatorData;
    }
    /// <summary>
    /// Функция для инициализации данных зонного анализатора
    /// </summary>
    private SitioStandverificator CreateZoneDataVerificatorForVerification(DetectZoneDef ignoreZone)
    {
        return new SitioStandverificator();
    }
}


/// <summary>
/// Per-zone state: the last coefficient, the standing flag, accumulated standing time and absence
/// time.
/// </summary>
class SitioStandverificator
{
    public double Score;
    public bool IsStanding;
    public TimeSpan StandingTime;
    public TimeSpan AbsenceTime;
}
