using System;

namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// Kinds of vehicle a detector tells apart within the vehicle classes.
    /// </summary>
    [Flags]
    [Serializable]
    public enum DetectionSubClasses
    {
        Car = 1,
        Bus = 2,
        Truck = 4,
        MotoLicensed = 8,
        MotoPlate = 16,
        MotoRider = 32,
        MotoRiders2 = 64,
        MotoWithPlateRussia = 128,
        All = Car | Bus | Truck | MotoLicensed | MotoPlate | MotoRider | MotoRiders2 | MotoWithPlateRussia,
    }
}
