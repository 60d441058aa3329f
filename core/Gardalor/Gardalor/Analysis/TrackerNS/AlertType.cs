using System;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// Alert type of the old tracker settings; the numbers are those of the tracking plug-in's
    /// alert zone types, which the settings upgrade casts them to.
    /// </summary>
    [Serializable]
    public enum AlertType
    {
        LineIntersection,
        MovingInZone,
        LongTimeZoneMoving,
    }
}
