using System;

namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// Object classes of the old tracker settings, one set for the whole channel.
    /// </summary>
    [Flags]
    [Serializable]
    public enum ObjectClasses
    {
        Nothing = 0,
        Person = 1,
        Car = 2,
        Lorry = 4,
    }
}
