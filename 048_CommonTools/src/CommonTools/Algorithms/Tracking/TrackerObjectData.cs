using System;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Данные объекта в трекере
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class TrackerObjectData
    {
    }
}
