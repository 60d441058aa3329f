using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Archive drives of the configuration could not be mounted at the archive's start; their names.</summary>
    [Serializable, GardalorSerializable]
    [Guid("0C5E8B14-7A2D-4F63-9E01-3B6D4A9C2F58")]
    public class DetectedProblemsWithFunctioningHddsEvent : RawEvent
    {
        public DetectedProblemsWithFunctioningHddsEvent(List<string> driveNames)
        {
            DriveNames = driveNames;
        }

        public List<string> DriveNames { get; }
    }
}
