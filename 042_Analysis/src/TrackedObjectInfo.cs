using System.Collections.Generic;
using System.Drawing;
using COMMON=Gardalor.Common;
using Gardalor.Analysis;
using Gardalor.Analysis.Clustering;

/// <summary>
/// A struct, so copies share the Objects list but not the scalar fields.
/// </summary>
public struct TrackedObjectInfo
{
    /// <summary>
    /// Мотионмап на котором был создан объект
    /// </summary>
    public MotionMapRegion Region;
    /// <summary>
    /// Южная точка MinRect в кадре
    /// </summary>
    public int BottomY;
    /// <summary>
    /// ChannelObject объекта
    /// </summary>
    public ObjectDescriptor Descriptor;
    /// <summary>
    /// Объекты, с которыми объединялся
    /// </summary>
    public List<ObjectAttributes> Objects;
}
