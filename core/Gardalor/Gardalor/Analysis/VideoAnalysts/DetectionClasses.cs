using System;

namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// Classes of objects a detector reports; an alert zone watches a set of them. The first three
    /// keep the numbers of the old <see cref="TrackerNS.ObjectClasses"/>, so old settings convert by a cast.
    /// </summary>
    [Flags]
    [Serializable]
    public enum DetectionClasses
    {
        Unknown = 0,
        Person = 1,
        Car = 2,
        Lorry = 4,
        Truck = 8,
        /// <summary>The interactive search's classes: People (moving objects) and Vehicle share the values of Person and Car.</summary>
        Nothing = Unknown,
        None = Unknown,
        People = Person,
        Motions = Person,
        Vehicle = Car,
        MotionsAndCars = Person | Car,
        Others = 16,
    }
}
