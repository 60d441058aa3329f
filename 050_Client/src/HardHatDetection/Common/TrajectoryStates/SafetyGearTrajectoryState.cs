using System;
using System.Windows;

namespace HardHatDetection.Common.TrajectoryStates
{
    /// <summary>
    /// A tracked worker's safety gear: what each check found, whether the worker is in alarm (and for how
    /// many frames the alarm is still shown), the violations, and how many frames each check looked at.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class SafetyGearTrajectoryState : TrajectoryState
    {
        public SafetyGearTrajectoryState(HeadDetectionResultType headDetectionResult, SafetyVestResultType safetyVestResult,
            ClothesColorResultType clothesColorResult, Rect lastNodeRect, bool alarm, int alarmFrameCount, bool noHardhat,
            bool noSafetyVest, bool noWorkwear, int headFrames, int safetyVestFrames, int clothesFrames)
            : base(lastNodeRect)
        {
            HeadDetectionResult = headDetectionResult;
            SafetyVestResult = safetyVestResult;
            ClothesColorResult = clothesColorResult;
            Alarm = alarm;
            AlarmFrameCount = alarmFrameCount;
            NoHardhat = noHardhat;
            NoSafetyVest = noSafetyVest;
            NoWorkwear = noWorkwear;
            HeadFrames = headFrames;
            SafetyVestFrames = safetyVestFrames;
            ClothesFrames = clothesFrames;
        }

        public HeadDetectionResultType HeadDetectionResult { get; }

        public SafetyVestResultType SafetyVestResult { get; }

        public ClothesColorResultType ClothesColorResult { get; }

        public bool Alarm { get; }

        public int AlarmFrameCount { get; }

        public bool NoHardhat { get; }

        public bool NoSafetyVest { get; }

        public bool NoWorkwear { get; }

        public int HeadFrames { get; }

        public int SafetyVestFrames { get; }

        public int ClothesFrames { get; }
    }
}
