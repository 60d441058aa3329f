using System;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// Line direction of the old tracker settings; same numbers as the tracking plug-in's zone directions.
    /// </summary>
    [Serializable]
    public enum Direction
    {
        Both,
        DirectionOne,
        DirectionSecond,
    }
}
